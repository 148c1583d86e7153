/*
 * Shows a flashing respawn hint when the player presses forward or back for two seconds without
 * moving farther than threshold. Update starts a new CheckRespawn coroutine every frame, so many
 * checks overlap; messageRunning keeps only one fade sequence going at a time.
 */
using UnityEngine;
using System.Collections;

public class RespawnMessage : MonoBehaviour
{

    public float time;

    public static RespawnMessage instance;

    private float currentButton;
    private bool messageRunning;

    public float threshold;
    public float timeLimit;

    public float t1 = 1.0f;
    public float t2 = 2.0f;
    public float t3 = 0.5f;

    private void Awake()
    {
        instance = this;
        Color color = guiText.material.color;
        // Starts fully transparent so the hint appears only through the fades below.
        guiText.material.color = new Color(color.r, color.g, color.b, 0);
    }

    private void Start()
    {
        messageRunning = false;
    }

    private void Update()
    {
        StartCoroutine(CheckRespawn());

    }

    private IEnumerator CheckRespawn()
    {
        if (messageRunning)
        {
            yield return null;
        }
        else
        {
            currentButton = Input.GetAxis("Vertical");

            if (currentButton != 0 && !PlayersManager.instance.GetPlayer().GetCarEntity().freezeMode)
            {
                Vector3 initialPosition = PlayersManager.instance.GetPlayer().GetCarEntity().transform.position;
                yield return new WaitForSeconds(2f);

                // Rechecked after the wait, because an overlapping check may have started the
                // message in the meantime.
                if (!messageRunning)
                {
                    float distance = Vector3.Distance(initialPosition, PlayersManager.instance.GetPlayer().GetCarEntity().transform.position);

                    if (distance <= threshold)
                    {
                        messageRunning = true;
                        // The first fade loops to full alpha; the second, after t2 seconds, fades
                        // out over t3 and clears messageRunning when done.
                        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 1, "time", t1, "looptype", iTween.LoopType.loop));
                        iTween.FadeTo(this.gameObject, iTween.Hash("alpha", 0, "delay", t2, "time", t3, "oncomplete", "SetRunningFalse"));
                    }
                }
            }
        }
    }

    private void SetRunningFalse()
    {
        messageRunning = false;
    }
}
