/*
 * Spawn-point markers plus a static registry of their poses. On first use after a scene load,
 * every StartPosition is scanned. In the Garage one marker becomes the player's pose; elsewhere
 * the marker flagged isPlayerPosition becomes the player slot and the others fill up to nine enemy
 * slots. GetAvailablePosition hands out the player pose or a free enemy slot and marks it used,
 * and OnLevelWasLoaded frees the enemy slots again.
 */
using UnityEngine;

public class StartPosition : MonoBehaviour
{
    // Posição e rotação do player
    public static Vector3 playerPosition;
    public static Quaternion playerRotation;
    public static bool playerUsed;
    // Posições e rotações dos inimigos (ref. no array p/ possibilitar busca)
    public static Vector3[] position;
    public static Quaternion[] rotation;
    public static bool[] used;

    public bool isPlayerPosition = false;
    /// <summary>
    /// Starts true so that the first request builds the registry; it is set false after each scan.
    /// </summary>
    public static bool cleared = true;

    public void OnLevelWasLoaded(int level)
    {
        ClearUsedPositions();
    }

    public void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawSphere(transform.position, 1);
        Gizmos.DrawLine(transform.position, transform.position + transform.forward * 52f);
    }

    //Resets used start positions
    private static void ClearUsedPositions()
    {
        // In the Garage the enemy arrays are never built, so each load there leads to a fresh
        // scan.
        if (used != null)
        {
            for (int i = 0; i < used.Length; ++i)
            {
                used[i] = false;
            }
        }
        else
        {
            UpdateStartPositions();
        }
    }

    private static void UpdateStartPositions()
    {
        if (Application.loadedLevelName == "Garage")
        {
            // FindObjectOfType returns any one StartPosition, whether or not it is flagged as the
            // player's.
            StartPosition selectedPosition = (StartPosition)FindObjectOfType(typeof(StartPosition));
            playerPosition = selectedPosition.transform.position;
            playerRotation = selectedPosition.transform.rotation;
            playerUsed = false;
        }
        else
        {
            // Room for nine enemy markers; a tenth would index past these arrays and throw.
            position = new Vector3[9];
            rotation = new Quaternion[9];
            used = new bool[9];

            StartPosition[] selectedPosition = (StartPosition[])FindObjectsOfType(typeof(StartPosition));
            int enemyPositionIndex = 0;

            for (int i = 0; i < selectedPosition.Length; ++i)
            {
                if (selectedPosition[i].isPlayerPosition)
                {
                    playerPosition = selectedPosition[i].transform.position;
                    playerRotation = selectedPosition[i].transform.rotation;
                    playerUsed = false;
                }
                else
                {
                    position[enemyPositionIndex] = selectedPosition[i].transform.position;
                    rotation[enemyPositionIndex] = selectedPosition[i].transform.rotation;
                    used[enemyPositionIndex] = false;
                    enemyPositionIndex++;
                }
            }

        }
        cleared = false;
    }

    //Gets a non-used start position
    public static void GetAvailablePosition(bool isPlayer, out Vector3 oPosition, out Quaternion oRotation)
    {
        // A player request always rescans. Outside the Garage that rebuilds the enemy arrays and
        // frees every enemy slot handed out earlier.
        if (isPlayer || position == null || cleared)
            UpdateStartPositions();
        if (isPlayer == true)
        {
            oPosition = playerPosition;
            oRotation = playerRotation;
            playerUsed = true;
        }
        else
        {
            int startIndex=0;
            // In the tutorial the search starts at a random slot. Random.Range with ints excludes
            // the maximum, so nine slots give a start index from 1 to 7.
            if(TournamentManager.instance.isTutorial())
            {
                startIndex = UnityEngine.Random.Range(1, position.Length - 1);
            }
            for (int i = startIndex; i < position.Length; i++)
            {
                if (used[i] == false)
                {
                    oPosition = position[i];
                    oRotation = rotation[i];
                    used[i] = true;

                    return;
                }
            }
            // Second pass from slot 0 catches free slots that come before the random start.
            for (int i = 0; i < position.Length; i++)
            {
                if (used[i] == false)
                {
                    oPosition = position[i];
                    oRotation = rotation[i];
                    used[i] = true;

                    return;
                }
            }
            // With every slot taken, the car gets the origin and no rotation.
            Debug.LogError("Não foi encontrada nenhuma posição livre para colocar um carro.");
            oPosition = Vector3.zero;
            oRotation = Quaternion.identity;
        }
    }
}
