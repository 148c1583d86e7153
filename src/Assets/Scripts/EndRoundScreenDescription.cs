/*
 * Builds an animated end-of-round summary out of GUITexture icons and GUIText labels. Awake fills
 * the labels with the round number and four cash amounts, then copies the player car's per-kind
 * destruction counts through CountObjects. It then calls five Show methods in a fixed order; each
 * one spawns an icon per entry from a prefab, parents it here, stores it in an array and slides it
 * in with iTween after a staggered delay. The Show methods share X_INSET, Y_INSET, position, z and
 * ht as running layout state, so Awake resets the insets before each call. ShowObjectsDestroyed
 * also needs CountObjects to have run and position to be preset to the chair count.
 */
using UnityEngine;
using System.Collections;


public class EndRoundScreenDescription : MonoBehaviour {

	
	/// <summary>
	/// Prefabs cloned once per icon. Each must carry a GUITexture component, because every Show
	/// method looks it up by name and uses the result without a null check.
	/// </summary>
	public Transform objectsDestroyed;
	public Transform enemysDestroyed;
	public Transform itensFound;
	public Transform explosionFound;
	public Transform itensCashFound;
	/// <summary>
	/// These arrays are written by index and never resized. Each needs at least as many slots as
	/// the highest index its Show method reaches: the destroyed-car count, totalObjectsDestroyed,
	/// or the full usedItens count for the three item rows.
	/// </summary>
	public Transform[] arrayObjectsDestroyed;
	public Transform[] arrayenemysDestroyed; 
	public Transform[] arrayItensFound;
	public Transform[] arraycashFound;
	public Transform[] arrayexplosionFound; 
	/// <summary>
	/// Sum of the fourteen per-kind counts below, computed in CountObjects; it is the number of
	/// slots that ShowObjectsDestroyed fills in arrayObjectsDestroyed.
	/// </summary>
	public int totalObjectsDestroyed = 0;
	private int chairsDestroyed = 0;
	private int tablesDestroyed = 0;
	private int polesDestroyed = 0;
	private int trashesDestroyed = 0;
	private int toiletDestroyed = 0;
	private int constructionDestroyed = 0;
	private int pipesDestroyed = 0;
	private int contructionHouseDestroyed = 0;
	private int fencesDestroyed = 0;
	private int cavaleteDestroyed = 0;
	private int gasBombDestroyed = 0;
	private int parkDestroyed = 0;
	private int coneDestroyed = 0;
	private int shoppingKart = 0;
	
	public System.Collections.ArrayList arrayListObjectsDestroyed;
	
	/// <summary>
	/// Each per-kind texture is paired with the counter of the same kind and drawn by that kind's
	/// loop in ShowObjectsDestroyed.
	/// </summary>
	public Texture chairsDestroyedTexture;	
	public Texture tablesDestroyedTexture;	
	public Texture polesDestroyedTexture;	
	public Texture trashesDestroyedTexture;	
	public Texture toiletDestroyedTexture;	
	public Texture contructionHouseDestroyedTexture;	
	public Texture pipesDestroyedTexture;	
	public Texture fencesDestroyedTexture;	
	public Texture cavaleteDestroyedTexture;	
	public Texture gasBombDestroyedTexture;	
	public Texture parkDestroyedTexture;	
	public Texture constructionDestroyedTexture;	
	public Texture coneDestroyedTexture;	
	public Texture shoppingKartTexture;			
	/// <summary>
	/// The car icons are chosen by CarType in ShowEnemysDestroyed, the place icons by
	/// explosionPlace in ShowExplosions, and the item icons by ItemType in ShowItensFound.
	/// </summary>
	public Texture iconTorino;	
	public Texture iconTruck;
	public Texture iconVan;
	public Texture iconHotRod;
	public Texture iconJeep;	
	public Texture iconDouble;	
	public Texture iconShield;	
	public Texture iconNitro;	
	public Texture iconEmp;	
	public Texture iconTrigger;	
	public Texture iconCash;
	public Texture iconGas;
	public Texture iconBurger;
	public Texture iconContruction;
	/// <summary>
	/// Scratch textures holding the icon picked for the current entry. When no case matches, an
	/// entry reuses whatever texture the field already held.
	/// </summary>
	public Texture avatar;
	public Texture item;
	public Texture explosion;
	public Texture cash;
	public GUIText cashFoundText;
	public GUIText wreckedCarsText;
	public GUIText explosionBonusText;
	public GUIText objectsCrushedText;
	/// <summary>
	/// iTween slide duration in seconds for the car, explosion, cash and item icons; object icons
	/// use their own growing duration instead.
	/// </summary>
	private float time = 1f;
	public int i = 0;
	/// <summary>
	/// Per-icon stagger in seconds. Icon i starts its slide at a base delay plus i * 0.3; for
	/// example, the car icon at index 2 starts at 0.5 + 0.6 = 1.1 s.
	/// </summary>
	private double delay = 0.3;
	private double maisdelay;
	
	/// <summary>
	/// Argument table for iTween.MoveTo. It is rebuilt before every icon because Hashtable.Add
	/// throws on a key that is already present.
	/// </summary>
	private Hashtable ht = new Hashtable();
	
	/// <summary>
	/// Pixel offsets of the next icon's GUITexture from its anchor. X moves left after each icon
	/// and, once it falls below a row threshold, wraps back to the right edge one row lower.
	/// </summary>
	public int X_INSET;
	public int Y_INSET;		
	/// <summary>
	/// Running slot index into arrayObjectsDestroyed. Awake presets it to the chair count, and
	/// ShowObjectsDestroyed advances it by each kind's count so the kinds occupy consecutive slots.
	/// </summary>
	public int position;
	/// <summary>
	/// Spawn depth, raised by 0.1 per object, explosion, cash and item icon so that each new icon
	/// draws over the earlier ones.
	/// </summary>
	public float z = 1f;
	public int currentRound;
	public GUIText roundNumberText;
	public GUIText roundNumberShadowText;
	
	// Use this for initialization
	void Awake(){
		
		// Adds one to the tournament manager's round value before the number is shown.
		currentRound = TournamentManager.instance.GetCurrentRound()+1;
		
		// The four components of sliptSceneCash go into four labels in x, y, z, w order, each
		// prefixed with a dollar sign.
		wreckedCarsText.text = "$" +PlayersManager.instance.GetPlayer().sliptSceneCash.x;
		objectsCrushedText.text = "$" + PlayersManager.instance.GetPlayer().sliptSceneCash.y;
		explosionBonusText.text = "$" + PlayersManager.instance.GetPlayer().sliptSceneCash.z;
		cashFoundText.text = "$" + PlayersManager.instance.GetPlayer().sliptSceneCash.w;
		
		// The "00" format pads to two digits, so round 3 shows as "03". The shadow label copies
		// the same text.
		roundNumberText.text = currentRound.ToString("00");
		roundNumberShadowText.text = roundNumberText.text;
		// At round 12 both round labels are replaced by a single space.
		if(currentRound == 12){
			roundNumberText.text = " ";
			roundNumberShadowText.text = " ";
		}
		
		
		// Must run before the Show calls, since the chair count it loads becomes the initial
		// position used by ShowObjectsDestroyed.
		CountObjects();
		
		X_INSET = 380;
		Y_INSET = -82;		
		// ShowObjectsDestroyed uses position as the chair loop's end and the table loop's start,
		// so it has to equal chairsDestroyed before that call. ShowEnemysDestroyed does not read
		// it.
		position = chairsDestroyed;
		
		// Each Show call consumes X_INSET as it places icons, so the insets are reset to that
		// row's starting point before every call.
		ShowEnemysDestroyed();
		
		X_INSET = 385;
		Y_INSET = -105;		
		ShowObjectsDestroyed();
		
		X_INSET = 380;
		Y_INSET = -140;		
		ShowExplosions();
		
		X_INSET = 380;
		Y_INSET = -172;		
		ShowCashFound();
		
		X_INSET = 380;
		Y_INSET = -205;		
		ShowItensFound();
		
	}
	
	/// <summary>
	/// Copies each per-kind counter from the player car's objectsDestroyed record into the local
	/// fields, then sums them. For example, 3 chairs, 2 tables and 1 pole with all else zero gives
	/// a total of 6.
	/// </summary>
	public void CountObjects(){
		
		chairsDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.chairsDestroyed;
		tablesDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.tablesDestroyed;
		polesDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.polesDestroyed;
		trashesDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.trashesDestroyed;
		toiletDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.toiletDestroyed;
		constructionDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.constructionDestroyed;
		fencesDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.fencesDestroyed;
		cavaleteDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.cavaleteDestroyed;
		gasBombDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.gasBombDestroyed;
		parkDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.parkDestroyed;
		contructionHouseDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.contructionHouseDestroyed;
		coneDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.coneDestroyed;
		shoppingKart = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.shoppingKarts;
		pipesDestroyed = PlayersManager.instance.GetPlayer().GetCarEntity().objectsDestroyed.pipesDestroyed;
					
		totalObjectsDestroyed = chairsDestroyed + tablesDestroyed + polesDestroyed + trashesDestroyed + 
								toiletDestroyed + constructionDestroyed + pipesDestroyed + 
								contructionHouseDestroyed + fencesDestroyed + cavaleteDestroyed 
								+ gasBombDestroyed + parkDestroyed + coneDestroyed + shoppingKart ;
	}
	
	/// <summary>
	/// Draws one 30x28 car icon per entry in carsDestroyedByPlayer, from right to left in 20-pixel
	/// steps. Slot i of arrayenemysDestroyed matches entry i of the list.
	/// </summary>
	public void ShowEnemysDestroyed(){	
		
		for(int i = 0; i<GameManager.instance.carsDestroyedByPlayer.Count; i++){
			
			// The five CarType checks are independent. If a car's type matches none of them, its
			// icon keeps the previous car's avatar, or the inspector value for the first car.
			if(GameManager.instance.carsDestroyedByPlayer[i].player.GetCarType() == CarType.Torino){
				avatar = iconTorino;
			}
			if(GameManager.instance.carsDestroyedByPlayer[i].player.GetCarType() == CarType.TowTruck){
				avatar = iconTruck;
			}			
			if(GameManager.instance.carsDestroyedByPlayer[i].player.GetCarType() == CarType.OldFord){
				avatar = iconHotRod;
			}
			if(GameManager.instance.carsDestroyedByPlayer[i].player.GetCarType() == CarType.Van){
				avatar = iconVan;
			}
			if(GameManager.instance.carsDestroyedByPlayer[i].player.GetCarType() == CarType.Jeep){
				avatar = iconJeep;
			}
			
			ht = new Hashtable();

			ht.Add ("x", 0);
			ht.Add ("y", 1);
			ht.Add ("time", time);
			// Car icons start at 0.5 s and follow 0.3 s apart: 0.5, 0.8, 1.1 and so on.
			ht.Add ("delay", 0.5 + (i * delay));
				
			// The clone is spawned at (-2, 2), outside the 0 to 1 viewport range GUITexture
			// positions use. It is then moved to (0, 1), the top-left corner, where the pixel
			// inset places it.
			Transform objectPuff = Instantiate(enemysDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
			(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 30, 28);
			(objectPuff.GetComponent("GUITexture") as GUITexture).texture = avatar;
			objectPuff.parent = this.transform;
			// Stored by loop index, so the array length must cover every destroyed car.
			arrayenemysDestroyed[i] = objectPuff;	
			iTween.MoveTo (arrayenemysDestroyed[i].gameObject, ht);
			// The next car sits 20 pixels further left.
			X_INSET -= 20;
			
		}
		
	}
	
	/// <summary>
	/// Lays out one 18x18 icon per destroyed object, kind by kind, in a fixed order. Every loop
	/// uses the same index range pattern [position, position + count), so slot numbers run on
	/// across kinds; for example, 3 chairs and 2 tables fill slots 0 to 2 and then 3 to 4. The icon
	/// index i also drives the stagger delay and the row-wrap checks.
	/// </summary>
	public void ShowObjectsDestroyed(){
		
		//cadeiras
		
		double delayF = 0;		
		
			// The chair loop runs from 0 to position, which Awake set to chairsDestroyed. That is
			// why position is not advanced after this loop but is advanced after every later one.
			for(int i = 0; i<position; i++){			
				
				// Row wrap. X starts at 385 and drops by 10 per icon, so after icon 25 it reaches
				// 125. Icon 26 meets 15 < i < 30 with X below 130, so it restarts at X 385 on row
				// Y -110. Later bands push the row further down by index.
				if(15 < i && i < 30 && X_INSET < 130){
					X_INSET = 385;
					Y_INSET = -110;
				}
				if(30 <= i && i <= 45 && X_INSET < 130){
					X_INSET = 385;
					Y_INSET = -115;
				}
				if(i > 45 && X_INSET < 130){
					X_INSET = 385;
					Y_INSET = -120;
				}
				
				ht = new Hashtable();

				ht.Add ("x", 0);
				ht.Add ("y", 1);
				// The slide duration trails the index. Icon 0 slides for 0 s, and each later icon
				// slides for 0.5 + (i - 1) * 0.3 s; for example, icon 1 takes 0.5 s and icon 2
				// takes 0.8 s. The start delay is 1 + i * 0.3 s.
				ht.Add ("time", delayF);
				ht.Add ("delay", 1 + (i * delay));
				delayF = 0.5 + (i * delay);
				
				Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
				(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
				(objectPuff.GetComponent("GUITexture") as GUITexture).texture = chairsDestroyedTexture;
				objectPuff.parent = this.transform;
				// Slot i is global across kinds, so the array needs totalObjectsDestroyed slots.
				arrayObjectsDestroyed[i] = objectPuff;	
				iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
				// Objects are packed 10 pixels apart and each raises z, so later icons draw over
				// earlier ones.
				X_INSET -= 10;
				z+=0.1f;
				
			}	
	
			//mesas
		
			for(int i = position; i<(position + tablesDestroyed); i++){			

					if(15 < i && i < 30 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -110;
					}
					if(30 <= i && i <= 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -115;
					}
					if(i > 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -120;
					}
					
					ht = new Hashtable();

					ht.Add ("x", 0);
					ht.Add ("y", 1);
					ht.Add ("time", delayF);
					ht.Add ("delay", 1 + (i * delay));
					delayF = 0.5 + (i * delay);
					
					Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
					(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
					(objectPuff.GetComponent("GUITexture") as GUITexture).texture = tablesDestroyedTexture;
					objectPuff.parent = this.transform;
					arrayObjectsDestroyed[i] = objectPuff;	
					iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
					X_INSET -= 10;
					z+=0.1f;
				
			}	
			
			// Moves position past the tables so the poles loop starts at the next free slot. The
			// same step follows each later kind's loop.
			position += tablesDestroyed;	
			
			
			
			//placas
			
			for(int i = position; i<(position + polesDestroyed); i++){			
						
						if(15 < i && i < 30 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -110;
						}
						if(30 <= i && i <= 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -115;
						}
						if(i > 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -120;
						}
						
						ht = new Hashtable();
	
						ht.Add ("x", 0);
						ht.Add ("y", 1);
						ht.Add ("time", delayF);
						ht.Add ("delay", 1 + (i * delay));
						delayF = 0.5 + (i * delay);
						
						Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
						(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
						(objectPuff.GetComponent("GUITexture") as GUITexture).texture = polesDestroyedTexture;
						objectPuff.parent = this.transform;
						arrayObjectsDestroyed[i] = objectPuff;	
						iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
						X_INSET -= 10;
						z+=0.1f;
					
				}	

 				position = position + polesDestroyed;		
				
				//lixeiras
			
				for(int i = position; i<(position + trashesDestroyed); i++){			
						
						if(15 < i && i < 30 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -110;
						}
						if(30 <= i && i <= 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -115;
						}
						if(i > 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -120;
						}
						
						ht = new Hashtable();
	
						ht.Add ("x", 0);
						ht.Add ("y", 1);
						ht.Add ("time", delayF);
						ht.Add ("delay", 1 + (i * delay));
						delayF = 0.5 + (i * delay);
						
						Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
						(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
						(objectPuff.GetComponent("GUITexture") as GUITexture).texture = trashesDestroyedTexture;
						objectPuff.parent = this.transform;
						arrayObjectsDestroyed[i] = objectPuff;	
						iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
						X_INSET -= 10;
						z+=0.1f;
					
				}	

				position = position + trashesDestroyed;		
			
			
				//pia
				for(int i = position; i<(position + toiletDestroyed); i++){			

					if(15 < i && i < 30 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -110;
					}
					if(30 <= i && i <= 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -115;
					}
					if(i > 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -120;
					}
						
					ht = new Hashtable();
	
					ht.Add ("x", 0);
					ht.Add ("y", 1);
					ht.Add ("time", delayF);
					ht.Add ("delay", 1 + (i * delay));
					delayF = 0.5 + (i * delay);
						
					Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
					(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
					(objectPuff.GetComponent("GUITexture") as GUITexture).texture = toiletDestroyedTexture;
					objectPuff.parent = this.transform;
					arrayObjectsDestroyed[i] = objectPuff;	
					iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
					X_INSET -= 10;
					z+=0.1f;
					
				}	

 				position = position + toiletDestroyed;	
				
				//placa de obra
				
				for(int i = position; i<(position + constructionDestroyed); i++){			
						
						if(15 < i && i < 30 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -110;
						}
						if(30 <= i && i <= 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -115;
						}
						if(i > 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -120;
						}
						
						ht = new Hashtable();
	
						ht.Add ("x", 0);
						ht.Add ("y", 1);
						ht.Add ("time", delayF);
						ht.Add ("delay", 1 + (i * delay));
						delayF = 0.5 + (i * delay);
						
						Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
						(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
						(objectPuff.GetComponent("GUITexture") as GUITexture).texture = constructionDestroyedTexture;
						objectPuff.parent = this.transform;
						arrayObjectsDestroyed[i] = objectPuff;	
						iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
						X_INSET -= 10;
						z+=0.1f;
					
				}	

 				position = position + constructionDestroyed;


				//canospara
			
				for(int i = position; i<(position + pipesDestroyed); i++){			
						
						if(15 < i && i < 30 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -110;
						}
						if(30 <= i && i <= 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -115;
						}
						if(i > 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -120;
						}
						
						ht = new Hashtable();
	
						ht.Add ("x", 0);
						ht.Add ("y", 1);
						ht.Add ("time", delayF);
						ht.Add ("delay", 1 + (i * delay));
						delayF = 0.5 + (i * delay);
						
						Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
						(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
						(objectPuff.GetComponent("GUITexture") as GUITexture).texture = pipesDestroyedTexture;
						objectPuff.parent = this.transform;
						arrayObjectsDestroyed[i] = objectPuff;	
						iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
						X_INSET -= 10;
						z+=0.1f;
					
				}	

				position = position + pipesDestroyed;	
			
				//casa
				for(int i = position; i<(position + contructionHouseDestroyed); i++){			

					if(15 < i && i < 30 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -110;
					}
					if(30 <= i && i <= 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -115;
					}
					if(i > 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -120;
					}
						
					ht = new Hashtable();
	
					ht.Add ("x", 0);
					ht.Add ("y", 1);
					ht.Add ("time", delayF);
					ht.Add ("delay", 1 + (i * delay));
					delayF = 0.5 + (i * delay);
						
					Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
					(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
					(objectPuff.GetComponent("GUITexture") as GUITexture).texture = contructionHouseDestroyedTexture;
					objectPuff.parent = this.transform;
					arrayObjectsDestroyed[i] = objectPuff;	
					iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
					X_INSET -= 10;
					z+=0.1f;
					
				}	

 				position = position + contructionHouseDestroyed;	
			
				//cerca dos trem
			
				for(int i = position; i<(position + fencesDestroyed); i++){			
						
						if(15 < i && i < 30 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -110;
						}
						if(30 <= i && i <= 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -115;
						}
						if(i > 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -120;
						}
						
						ht = new Hashtable();
	
						ht.Add ("x", 0);
						ht.Add ("y", 1);
						ht.Add ("time", delayF);
						ht.Add ("delay", 1 + (i * delay));
						delayF = 0.5 + (i * delay);
						
						Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
						(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
						(objectPuff.GetComponent("GUITexture") as GUITexture).texture = fencesDestroyedTexture;
						objectPuff.parent = this.transform;
						arrayObjectsDestroyed[i] = objectPuff;	
						iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
						X_INSET -= 10;
						z+=0.1f;
					
				}	

 				position = position + fencesDestroyed;	
			
				//cavalete
				for(int i = position; i<(position + cavaleteDestroyed); i++){			

					if(15 < i && i < 30 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -110;
					}
					if(30 <= i && i <= 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -115;
					}
					if(i > 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -120;
					}
						
					ht = new Hashtable();
	
					ht.Add ("x", 0);
					ht.Add ("y", 1);
					ht.Add ("time", delayF);
					ht.Add ("delay", 1 + (i * delay));
					delayF = 0.5 + (i * delay);
						
					Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
					(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
					(objectPuff.GetComponent("GUITexture") as GUITexture).texture = cavaleteDestroyedTexture;
					objectPuff.parent = this.transform;
					arrayObjectsDestroyed[i] = objectPuff;	
					iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
					X_INSET -= 10;
					z+=0.1f;
					
				}	
				
 				position = position + cavaleteDestroyed;	
				
				//botijao
				
				for(int i = position; i<(position + gasBombDestroyed); i++){			
						
						if(15 < i && i < 30 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -110;
						}
						if(30 <= i && i <= 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -115;
						}
						if(i > 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -120;
						}
						
						ht = new Hashtable();
	
						ht.Add ("x", 0);
						ht.Add ("y", 1);
						ht.Add ("time", delayF);
						ht.Add ("delay", 1 + (i * delay));
						delayF = 0.5 + (i * delay);
						
						Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
						(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
						(objectPuff.GetComponent("GUITexture") as GUITexture).texture = gasBombDestroyedTexture;
						objectPuff.parent = this.transform;
						arrayObjectsDestroyed[i] = objectPuff;	
						iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
						X_INSET -= 10;
						z+=0.1f;
					
				}	

				position = position + gasBombDestroyed;		
			
				//parquimetro
				
				for(int i = position; i<(position + parkDestroyed); i++){			
						
						if(15 < i && i < 30 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -110;
						}
						if(30 <= i && i <= 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -115;
						}
						if(i > 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -120;
						}
						
						ht = new Hashtable();
	
						ht.Add ("x", 0);
						ht.Add ("y", 1);
						ht.Add ("time", delayF);
						ht.Add ("delay", 1 + (i * delay));
						delayF = 0.5 + (i * delay);
						
						Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
						(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
						(objectPuff.GetComponent("GUITexture") as GUITexture).texture = parkDestroyedTexture;
						objectPuff.parent = this.transform;
						arrayObjectsDestroyed[i] = objectPuff;	
						iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
						X_INSET -= 10;
						z+=0.1f;
					
				}	

				position = position + parkDestroyed;			
			
				//minicone
				for(int i = position; i<(position + coneDestroyed); i++){			

					if(15 < i && i < 30 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -110;
					}
					if(30 <= i && i <= 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -115;
					}
					if(i > 45 && X_INSET < 130){
						X_INSET = 385;
						Y_INSET = -120;
					}
						
					ht = new Hashtable();
	
					ht.Add ("x", 0);
					ht.Add ("y", 1);
					ht.Add ("time", delayF);
					ht.Add ("delay", 1 + (i * delay));
					delayF = 0.5 + (i * delay);
						
					Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
					(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
					(objectPuff.GetComponent("GUITexture") as GUITexture).texture = coneDestroyedTexture;
					objectPuff.parent = this.transform;
					arrayObjectsDestroyed[i] = objectPuff;	
					iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
					X_INSET -= 10;
					z+=0.1f;
					
				}	

 				position = position + coneDestroyed;	
			
				//carrinho de mercado
				
				for(int i = position; i<(position + shoppingKart); i++){			
						
						if(15 < i && i < 30 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -110;
						}
						if(30 <= i && i <= 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -115;
						}
						if(i > 45 && X_INSET < 130){
							X_INSET = 385;
							Y_INSET = -120;
						}
						
						ht = new Hashtable();
	
						ht.Add ("x", 0);
						ht.Add ("y", 1);
						ht.Add ("time", delayF);
						ht.Add ("delay", 1 + (i * delay));
						delayF = 0.5 + (i * delay);
						
						Transform objectPuff = Instantiate(objectsDestroyed, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
						(objectPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 18, 18);
						(objectPuff.GetComponent("GUITexture") as GUITexture).texture = shoppingKartTexture;
						objectPuff.parent = this.transform;
						arrayObjectsDestroyed[i] = objectPuff;	
						iTween.MoveTo (arrayObjectsDestroyed[i].gameObject, ht);
						X_INSET -= 10;
						z+=0.1f;
					
				}	
				
				// After the last kind, X_INSET is set back to 380 and position ends equal to
				// totalObjectsDestroyed.
				X_INSET = 380;
				position = position + shoppingKart;	

	}
	
	/// <summary>
	/// Scans every used item and draws an icon only for explosive triggers, placed 30 pixels apart
	/// and starting 1.5 s in. Index i counts all items, so delays and array slots include gaps
	/// where other item types sit.
	/// </summary>
	public void ShowExplosions(){
		
		System.Collections.Generic.List<Item> itensFound = PlayersManager.instance.GetPlayer().GetCarEntity().usedItens;
		
		for(int i = 0; i<itensFound.Count; i++){
			if(itensFound[i].itemType == ItemType.ExplosiveTrigger){
				
				// The icon is chosen by exact match on explosionPlace against three fixed strings.
				// If none matches, the previous explosion texture is reused.
				if(itensFound[i].explosionPlace == "Lanchonete"){
					explosion = iconBurger;
					print ("iconBurger");
				}
				if(itensFound[i].explosionPlace == "Construção"){
					explosion = iconContruction;
					print ("iconContruction");
				}
				if(itensFound[i].explosionPlace == "Posto"){
					explosion = iconGas;		
					print ("iconGas");
				}
			
				ht = new Hashtable();
				
				ht.Add ("x", 0);
				ht.Add ("y", 1);
				ht.Add ("time", time);
				ht.Add ("delay", 1.5 + (i * delay));
				
				Transform explosionPuff = Instantiate(explosionFound, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
				(explosionPuff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 30, 28);				
				(explosionPuff.GetComponent("GUITexture") as GUITexture).texture = explosion;
				explosionPuff.parent = this.transform;
				// arrayexplosionFound is indexed by position in usedItens, so it needs
				// usedItens.Count slots even though only triggers are written.
				arrayexplosionFound[i] = explosionPuff;
				iTween.MoveTo (arrayexplosionFound[i].gameObject, ht);
				X_INSET -= 30;
				z+=0.1f;
				
			}
			
		}
			
	}
	/// <summary>
	/// Draws one cash icon for each Cash item in usedItens, 30 pixels apart, with delays from 2 s.
	/// Only cash items move X, but the wrap bands test the item index i across all items.
	/// </summary>
	public void ShowCashFound(){
		
		System.Collections.Generic.List<Item> itensFound = PlayersManager.instance.GetPlayer().GetCarEntity().usedItens;		
		for(int i = 0; i<itensFound.Count; i++){	
			
			if(itensFound[i].itemType == ItemType.Cash){		
					
				item = iconCash;			
				// Wrap example when every item is cash: icons 0 to 8 sit at X 380 down to 140, and
				// X then drops to 110. Icon 9 meets 7 < i < 14 with X below 130 and restarts at X
				// 380, Y -177. The last band waits until X falls below 45.
				if(7 < i && i < 14 && X_INSET < 130){
					X_INSET = 380;
					Y_INSET = -177;
				}
				if(14 <= i && i <= 30 && X_INSET < 130){
					X_INSET = 380;
					Y_INSET = -182;
				}
				if(i > 30 && X_INSET < 45){
					X_INSET = 380;
					Y_INSET = -187;
				}
										   
				ht = new Hashtable();
				
				ht.Add ("x", 0);
				ht.Add ("y", 1);
				ht.Add ("time", time);
				ht.Add ("delay", 2 + (i * delay));

				Transform puff = Instantiate(itensCashFound, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
				(puff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 30, 28);				
				(puff.GetComponent("GUITexture") as GUITexture).texture = item;
				puff.parent = this.transform;
				// Slot i matches the item's place in usedItens, so the array needs usedItens.Count
				// slots.
				arraycashFound[i] = puff;
				iTween.MoveTo (arraycashFound[i].gameObject, ht);
				print ("Cash");
				X_INSET -= 30;
				z+=0.1f;
				
			}
					
		}			
			
	}
	/// <summary>
	/// Draws a 30x28 icon for every used item that is not Cash, with delays from 2.5 s, 30 pixels
	/// apart. An explosive trigger therefore appears both here and in the explosion row.
	/// </summary>
	public void ShowItensFound(){
		
		System.Collections.Generic.List<Item> itensFound = PlayersManager.instance.GetPlayer().GetCarEntity().usedItens;
		
		for(int i = 0; i<itensFound.Count; i++){			
			print ("numero de itens" + itensFound.Count);
			
			// Cash items were already drawn by ShowCashFound, so here they are only logged.
			if(itensFound[i].itemType != ItemType.Cash){
				
				// Independent type checks pick the icon. A non-cash type matching none of them
				// keeps whatever texture item already held, which may be the cash icon set by
				// ShowCashFound.
				if(itensFound[i].itemType == ItemType.ExplosiveTrigger){
					item = iconTrigger;	
					print ("Trigger");
				}
				if(itensFound[i].itemType == ItemType.EMP){
					item = iconEmp;		
					print ("EMP");
				}
				if(itensFound[i].itemType == ItemType.DoubleDamage){
					item = iconDouble;	
					print ("Double");
				}
				if(itensFound[i].itemType == ItemType.InfiniteNitro){
					item = iconNitro;
					print ("Nitro");
				}
				if(itensFound[i].itemType == ItemType.Shield){
					item = iconShield;	
					print ("Shield");
				}
				
				// These are the same index-based wrap bands as the cash row, moved down to start
				// under Y -205. The first wrap goes to Y -210.
				if(7 < i && i < 14 && X_INSET < 130){
					X_INSET = 380;
					Y_INSET = -210;
				}
				if(14 <= i && i <= 30 && X_INSET < 130){
					X_INSET = 380;
					Y_INSET = -215;
				}
				if(i > 30 && X_INSET < 45){
					X_INSET = 380;
					Y_INSET = -220;
				}
				ht = new Hashtable();
				
				ht.Add ("x", 0);
				ht.Add ("y", 1);
				ht.Add ("time", time);
				ht.Add ("delay", 2.5 + (i * delay));

				// this. is needed because the local list named itensFound hides the prefab field
				// of the same name.
				Transform puff = Instantiate(this.itensFound, new Vector3(-2f, 2f, z), Quaternion.identity) as Transform;
				(puff.GetComponent("GUITexture") as GUITexture).pixelInset = new Rect (X_INSET, Y_INSET, 30, 28);				
				(puff.GetComponent("GUITexture") as GUITexture).texture = item;
				puff.parent = this.transform;
				// Slot i matches the item's index in usedItens, so cash entries leave their slots
				// unwritten.
				arrayItensFound[i] = puff;
				
				iTween.MoveTo (arrayItensFound[i].gameObject, ht);
				print ("move powerup ");
				X_INSET -= 30;
				z+=0.1f;
			}
			else{
				Debug.Log("item de cash");	
			}
					
		}			
			
	}	
	
}
