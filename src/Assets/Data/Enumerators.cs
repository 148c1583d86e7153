/*
 * Enumerations shared across the game: car models, mission objectives and rewards, equipment
 * slots, menu sections and actions, power-up items, and crash and slam kinds, plus the delegate
 * signature for notification handlers.
 */
using UnityEngine;
using System;

public enum CarType{
	Torino,OldFord,Van,TowTruck,Jeep
}
public enum Objective{
	None,
	EarnMoney,
	EliminateEnemy,
	EliminateEnemy_WithNitro,
	EliminateEnemy_WithTriggerExplosion,
	EliminateEnemy_WithShield,
	EliminateEnemy_WithDD,
	EliminateEnemy_WithTBone,
	EliminateEnemy_WithHeadOn,
	EliminateEnemy_WithReverse,
	Destroy,
	Peform_HeadOn,
	Peform_TBone,
	WinRound_WithoutPowerUps,
	WinRound_WithoutTriggerExplosion
}
/// <summary>
/// Unity stores serialized enum fields as their integer value, so inserting or reordering members
/// here changes what saved data and scene settings resolve to.
/// </summary>
[Serializable]
public enum MaterialType
{
	Default,
	Glass,
	Iron,
	Wood,
	Feather,
	Unassigned
}
public enum AlignmentVertical{
	Top,
	Bottom,
	Center
}
public enum AlignmentHorziontal{
	Left,
	Right,
	Center
}
[Serializable]
public enum ElementState{
	obtained,
	equipped,
	buy,
	locked
}
[Serializable]
public enum EquipmentType{
	ExoArmor,
	Engine,
	Tires,
	Nitro,
	Paintjob,
	Car
}
[Serializable]
public enum CarPartType{
	Body,
	Hood,
	TailGate
}
[Serializable]
public enum Languages
{
	English,
	Spanish,
	French,
	PortugueseBR,
	German,
	Sweden,
	Italian,
	Indonesian,
	Poland,
	Russian,
	Dutch,
	Turkish,
	EnglishUK,
	SpanishARG,
	SpanishMEX
}
[Serializable]
public enum MissionRewardType
{
	None,
	NewCar,
	NewEngine,
	NewNitro,
	NewArmor,
	NewWheel,
	NewPaintJob,
	NewTrigger,
	Money
}
[Serializable]
public enum NotificationType
{
	OnLanguageUpdate,
	/// <summary>
	/// TotalNotifications has the value 1, the count of members listed before it, so new
	/// notification kinds go above it to keep that true.
	/// </summary>
	TotalNotifications
}
[Serializable]
public enum ActionType
{
	ChangeScene,
	ChangeToSection,
	ChangeToParentSection,
	ChangeTab
}
[Serializable]
public enum SectionType{
	//Scenes
	MainMenu,
	//Sections of Main Menu
	Career,
	HowToPlay,
	Garage,
	Options,
	QuickBattle,
	//Garage		
	Engine,
	ExoArmor,
	Tires,
	PaintJob,
	//Round
	EndRound,
	AvatarSelection,
	Nitro,
	SlideFromBottonGarage,
	//Confimation
	Confimation_Quit,
	Confimation_Garage,
	Missions,
	RepairCar
}
[Serializable]
public enum ItemType{
	
	InfiniteNitro,
	Shield,
	Cash,
	DoubleDamage,
	EMP,
	ExplosiveTrigger,
	/// <summary>
	/// The members above are numbered 0 to 5 by position; None is pinned to -1, so it stays outside
	/// that range and casting -1 yields None.
	/// </summary>
	None=-1
	
}
[Serializable]
public enum RoundStatus{
	NeverPlayed,
	Clear,
	Block
}
public enum ObjectType
{
	Other,
	Chair,
	Pole,
	Table,
	Construction,
	Pipes,
	CHouse,
	Fences,
	Cavalete,
	GasBomb,
	Park,
	Unassigned
}
[Serializable]
public enum SlamType
{
	TBone,
	HeadOn,
	HeadTail,
	SideSwipe,
	Elimination,
	None
}
[Serializable]
public enum SlamTypeForce
{
	None,
	Light,
	Heavy,
	Vicious,

}
/// <summary>
/// Handlers receive a single Notification and return nothing.
/// </summary>
public delegate void OnNotificationDelegate(Notification note);
