/*
 * Draws a radar minimap in OnGUI: a background texture, then a blip for each enemy car placed by
 * distance and bearing from the main camera, then an overlay texture. CreateMiniMap must run once
 * players exist to fill the enemies array; until then only the two textures are drawn. While the
 * game is paused, the map slides off to the left through valuePaused. setMapLocation recomputes
 * the map's size and centre on every GUI call from radarBG and radarLocation. Blips are tinted
 * from red to green by remaining health and turn grey once their car is destroyed.
 */
using UnityEngine;

public class MinimapRadar : MonoBehaviour 
{
    public enum radarLocationValues
    {
		topLeft,
        topCenter,
        topRight,
        
        middleLeft,
        middleCenter,
        middleRight,
        
        bottomLeft,
        bottomCenter,
        bottomRight,
        
        custom
    };
	
	/// <summary>
	/// Blip width and height in pixels; each blip is rotated about its top-left corner.
	/// </summary>
	public int blipSize = 8;
	public Texture radarBG;
    public Texture radarBG2;
    public Texture blip;
	public radarLocationValues radarLocation = radarLocationValues.bottomLeft;
	private Transform centerObject;
    private GameObject[] enemies;
	/// <summary>
	/// mapScale converts world units to radar pixels; a blip is drawn at its true offset only while
	/// its distance is at most half the map width divided by mapScale.
	/// </summary>
	public float mapScale;											
	public float mapSizePercent;										
	private float mapWidth;
	private float mapHeight;
    private float bX;
    private float bY;
    private float dx;
    private float dz;
    private float deltay;
    private float dist;
    private float enemyAngle;

    /// <summary>
    /// Both factors pull blips in from the edge: the first shrinks in-range distances, and the
    /// second sets the ellipse on which out-of-range blips are pinned.
    /// </summary>
    private float BoarderDistFix = 0.74f;
    private float BoarderDistFix2 = 0.74f;

    // Pause
    public bool isPaused = true;
    /// <summary>
    /// valuePaused is the horizontal slide offset added to every drawn x and runs between -200 and
    /// 0; valuePausedNoLerp shifts only the bottomLeft centre.
    /// </summary>
    public float valuePaused = 0f;
    public float valuePausedNoLerp = 0f;
    //End

    private Vector3 centerPos;
    private Vector3 extPos;
    private Vector2 mapCenter;
	public Vector2 mapCenterCustom;
	
    /// <summary>
    /// Set on the first paused slide so that valuePausedNoLerp gets 400 only once; nothing here
    /// resets it.
    /// </summary>
    public bool startingMapCondition;
    public bool explosionFix;

    public static MinimapRadar instance;
    
    public void Awake()
    {
        instance = this;
    }

	public void Start()
    {
    }

    public void CreateMiniMap()
    {
        // Get the player
        if (PlayersManager.instance != null &&  PlayersManager.instance.GetPlayer() != null)
        {
            // Sized to the full player list so that enemies[i] lines up with player i; the loop
            // starts at 1, so slot 0 stays null and DrawBlip skips it.
            enemies = new GameObject[PlayersManager.instance.GetPlayers().Length];
            centerObject = Camera.mainCamera.transform;

            // Get enemies
            for (int i = 1; i < PlayersManager.instance.GetPlayers().Length; i++)
            {
                if (PlayersManager.instance.GetPlayers()[i] != null)
                {
                    // A player counts as an enemy when its bigAvatar differs from the local
                    // player's or its id is 0, and only if it has a car.
                    if ((PlayersManager.instance.GetPlayers()[i].GetAvatar().bigAvatar != (PlayersManager.instance.GetPlayer().GetAvatar().bigAvatar)) || PlayersManager.instance.GetPlayers()[i].GetId() == 0)
                    {
                        if (PlayersManager.instance.GetPlayers()[i].GetCarEntity())
                        {
                            enemies[i] = PlayersManager.instance.GetPlayers()[i].GetCarEntity().gameObject;
                        }
                    }
                }
            }
        }
    }

	public void OnGUI()
    {
        // Pause
        if (Time.timeScale < 0.4f || isPaused || GameManager.instance.levelFinished)
        {
            if (valuePaused <= -200)
            {
                valuePaused = -200;
            }
            else
            {
                valuePaused = valuePaused - Mathf.Lerp(0, 200, 0.05f);
                if (startingMapCondition == false)
                {
                    valuePausedNoLerp = 400;
                    startingMapCondition = true;
                }
            }
        }
        else if (isPaused == false || Time.timeScale > 0.1f)
        {
            // Slides back 10 pixels per call until valuePaused reaches 0, and restores the
            // bottomLeft offset at once.
            if (valuePaused >= 0)
            {
                valuePaused = 0;
            }
            else
            {
                valuePausedNoLerp = 0;
                valuePaused = valuePaused + Mathf.Lerp(0, 200, 0.05f);
            }

        }
        //End of Pause
		
        // Safety Check - find camera with MainCamera tag
        if (centerObject == null)
        {
            // centerObject is the camera, so blips are placed relative to its position and yaw.
            centerObject = Camera.main.transform;
        }
        
        //Place the texture
        setMapLocation();
     
        //Where is our player.
        bX = centerObject.transform.position.x * mapScale;
        bY = centerObject.transform.position.z * mapScale;
        
        //draw radar
        GUI.color = Color.white;
		GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2 + valuePaused, mapCenter.y - mapHeight / 2, mapWidth, mapHeight), radarBG);
		
		//start drawing blips provided there's a valid gameObject on the blip
		DrawBlipsForEnemies();
    }

    private void DrawBlip(GameObject go, Texture aTexture)
    {
        // Safety Check for Enemies - When One Destroyed
        if (go == null)
        {
            return;
        }

        // Find the distance vector
        centerPos = centerObject.position;
        extPos = go.transform.position;
        // dist is the full 3D distance, while the bearing below uses only x and z.
        dist = Vector3.Distance(centerPos, extPos);

        // Vector from the player to the enemy
        dx = centerPos.x - extPos.x;
        dz = centerPos.z - extPos.z;

        // Angle Math
        deltay =  Mathf.Atan2( dx, dz) * Mathf.Rad2Deg - 270f - centerObject.eulerAngles.y;

        //minimap boarder distance
        bX = dist * BoarderDistFix*Mathf.Cos(deltay * Mathf.Deg2Rad);
        bY = dist * BoarderDistFix*Mathf.Sin(deltay * Mathf.Deg2Rad);

        // Scales the offset to pixels: dist 50 with mapScale 1 gives 50 * 0.74 = 37 pixels from
        // the centre.
        bX=bX*mapScale;
        bY=bY*mapScale;

        enemyAngle=go.transform.eulerAngles.y;
        // Blip rotation is the enemy's yaw relative to the camera's, plus a fixed 10 degrees.
        enemyAngle = enemyAngle - centerObject.transform.eulerAngles.y+10;
		
		Player[] playerRadar = PlayersManager.instance.GetPlayers();
		// Range test: with a 200-pixel map and mapScale 2, enemies within 50 world units are drawn
		// at their scaled offset, and farther ones are pinned to the edge in the else branch.
		if (dist <= mapWidth*0.5/mapScale)
		{
			for (int i = 0; i < PlayersManager.instance.GetPlayers().Length; i++)
			{
				if (PlayersManager.instance.GetPlayers()[i] != null)
				{
					if ((PlayersManager.instance.GetPlayers()[i].GetAvatar().bigAvatar != (PlayersManager.instance.GetPlayer().GetAvatar().bigAvatar)) || PlayersManager.instance.GetPlayers()[i].GetId() == 0)
					{			
						if (playerRadar[i].GetCarEntity() != null && playerRadar[i].GetCarEntity().gameObject == go)
						{				
							if(!playerRadar[i].GetCarEntity().GetCarControl().isDestroyed)
							{
								//o verde fica entre 0.5 e 0
								float r = ( 1 - playerRadar[i].GetCarEntity().health * 1.0f / playerRadar[i].GetCarEntity().maxHealth ) / 2;
								float g = ( playerRadar[i].GetCarEntity().health * 1.0f / playerRadar[i].GetCarEntity().maxHealth) / 2;
								GUI.color = new Color(r*2, g*2, 0); 	// Lose health on front
								
								DrawActualBlip(blip, enemyAngle, mapCenter.x + bX + valuePaused, mapCenter.y + bY);
							}
							// Show the enemy getting destroyed on the minimap			
							else if (playerRadar[i].GetCarEntity().GetCarControl().isDestroyed)
							{
								GUI.color = new Color(0.5f, 0.5f, 0.5f);
								DrawActualBlip(aTexture, enemyAngle, mapCenter.x + bX + valuePaused, mapCenter.y + bY);
							}
						}				
					}
				}
			}	
		}
		else
		{
			//calculates intersection points
			bX = mapCenter.x + ((mapWidth*BoarderDistFix2) / 2) * Mathf.Cos(deltay * Mathf.Deg2Rad);
        	// Out-of-range blips sit on an ellipse of 0.74 times the half-width and half-height
        	// around the centre and keep their bearing; with a 200x200 map that is 74 pixels out.
        	bY = mapCenter.y + ((mapHeight*BoarderDistFix2) / 2) * Mathf.Sin(deltay * Mathf.Deg2Rad);
			
			// Same player match and colouring as the in-range branch, but each player entry is
			// null-checked together with its car.
			for (int i = 0; i < PlayersManager.instance.GetPlayers().Length; i++)
			{
				if (playerRadar[i] != null && playerRadar[i].GetCarEntity() != null)
				{
					if ((playerRadar[i].GetAvatar().bigAvatar != (PlayersManager.instance.GetPlayer().GetAvatar().bigAvatar)) || playerRadar[i].GetId() == 0)
					{						
						if (playerRadar[i].GetCarEntity().gameObject == go)
						{
							if(!playerRadar[i].GetCarEntity().GetCarControl().isDestroyed)
							{
								//o verde fica entre 0.5 e 0
								float r = ( 1 - playerRadar[i].GetCarEntity().health * 1.0f / playerRadar[i].GetCarEntity().maxHealth ) / 2;
								float g = ( playerRadar[i].GetCarEntity().health * 1.0f / playerRadar[i].GetCarEntity().maxHealth) / 2;
								GUI.color = new Color(r*2, g*2, 0); 	// Lose health on front
								
								DrawActualBlip(blip, enemyAngle, bX + valuePaused, bY);
							}
							// Show the enemy getting destroyed on the minimap			
							else if (playerRadar[i].GetCarEntity().GetCarControl().isDestroyed)
							{
								GUI.color = new Color(0.5f,0.5f,0.5f);
								DrawActualBlip(blip, enemyAngle, bX + valuePaused, bY);
							}
						}	
					}
				}
			}
		}	
    }

    private void DrawBlipsForEnemies()
    {
        // Does nothing before CreateMiniMap; the overlay is drawn afterwards so that it sits on
        // top of every blip.
        if (enemies != null && enemies.Length > 0)
        {
            for (int i = 0; i < enemies.Length; i++)
            {
                DrawBlip(enemies[i], blip);
            }
        }
        GUI.color = Color.white;
		GUI.DrawTexture(new Rect(mapCenter.x - mapWidth / 2 + valuePaused, mapCenter.y - mapHeight / 2, mapWidth, mapHeight), radarBG2);
    }

    private void DrawActualBlip(Texture texture, float angle, float x, float y)
    {
		// Rotates the GUI matrix about (x, y), draws, then rotates back so that later GUI calls
		// are not rotated.
		GUIUtility.RotateAroundPivot(angle, new Vector2(x,y));
        GUI.DrawTexture(new Rect(x, y, blipSize, blipSize), blip);
        GUIUtility.RotateAroundPivot(-angle, new Vector2(x,y));
    }
    
    private void setMapLocation()
	{
		// Size is read from radarBG on every call, so swapping that texture resizes the map.
		mapWidth = radarBG.width;
		mapHeight = radarBG.height;
		
		if(radarLocation == radarLocationValues.topLeft)
		{
			mapCenter = new Vector2((mapWidth/2), (mapHeight/2));
		}
		else if(radarLocation == radarLocationValues.topCenter)
		{
			mapCenter = new Vector2((Screen.width/2), (mapHeight/2));	
		}
		else if(radarLocation == radarLocationValues.topRight)
		{
			mapCenter = new Vector2((Screen.width)-(mapWidth/2), (mapHeight/2));
		}
		else if(radarLocation == radarLocationValues.middleLeft)
		{
			mapCenter = new Vector2((mapWidth/2), (Screen.height/2));
		}
		else if(radarLocation == radarLocationValues.middleCenter)
		{
			mapCenter = new Vector2((Screen.width/2), (Screen.height/2));	
		}
		else if(radarLocation == radarLocationValues.middleRight)
		{
			mapCenter = new Vector2((Screen.width)-(mapWidth/2), (Screen.height/2));
		}
		else if(radarLocation == radarLocationValues.bottomLeft)
		{														
			// bottomLeft keeps a 20-pixel margin from the left and bottom: a 200x200 map on a
			// 600-pixel-high screen centres at (120, 480), moved left by valuePausedNoLerp.
			mapCenter = new Vector2((mapWidth/2) + 20 - valuePausedNoLerp, (Screen.height)-(mapHeight/2) - 20);
		}
		else if (radarLocation == radarLocationValues.bottomCenter)
		{
			mapCenter = new Vector2((Screen.width/2), (Screen.height)-(mapHeight/2));	

		}
			else if (radarLocation == radarLocationValues.bottomRight)
		{
			mapCenter = new Vector2(Screen.width -(mapWidth/2), (Screen.height)-(mapHeight/2));
		}
			else if (radarLocation == radarLocationValues.custom)
		{
			// custom uses mapCenterCustom as given, in screen pixels.
			mapCenter = mapCenterCustom;
		}
	}
}
