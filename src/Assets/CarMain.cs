using UnityEngine;
using System.Collections.Generic;

// Os carros da rodada: o do jogador e os da IA; o EMP que para todos menos quem o pegou
public class CarMain : MonoBehaviour
{
	// lista com .length, como o Array do UnityScript que GameManager lê
	public class CarList : List<CarControl>
	{
		public int length { get { return Count; } }
	}

	public static CarMain instance;

	// EMP ligado: ninguém pega itens (Item.OnTriggerEnter)
	public static bool ampActivated;

	public CarList aiCars = new CarList();
	public CarControl playerCar;

	public void Awake()
	{
		instance = this;
		ampActivated = false;
		// o carro do jogador sobrevive à troca de cena (DontDestroyOnLoad) e só se registra no seu Start
		if (PlayersManager.instance != null && PlayersManager.instance.GetPlayer() != null && PlayersManager.instance.GetPlayer().GetCarEntity() != null)
			playerCar = PlayersManager.instance.GetPlayer().GetCarEntity().GetCarControl();
	}

	public void OnLevelWasLoaded(int level)
	{
		aiCars.Clear();
		ampActivated = false;
	}

	public void AddIACar(CarControl car)
	{
		if (!aiCars.Contains(car))
			aiCars.Add(car);
	}

	public void SetPlayerCar(CarControl car)
	{
		playerCar = car;
	}

	public void ActiveEMP(CarControl source)
	{
		ampActivated = true;
		foreach (CarControl car in AllCars())
		{
			if (car != source)
			{
				car.stoppedByEMP = true;
				car.FreezeWheels();
			}
		}
	}

	public void DesactiveEMP()
	{
		ampActivated = false;
		foreach (CarControl car in AllCars())
			car.stoppedByEMP = false;
	}

	private List<CarControl> AllCars()
	{
		List<CarControl> cars = new List<CarControl>();
		if (playerCar != null)
			cars.Add(playerCar);
		foreach (CarControl car in aiCars)
			if (car != null)
				cars.Add(car);
		return cars;
	}
}
