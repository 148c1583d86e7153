/*
 * Slides the gauge panel every frame. While time is slowed, the radar is paused or the level is
 * finished, it goes off to the right edge; otherwise it goes to a corner offset computed from the
 * screen size, and the full-nitro particles play once that move completes. The offset comes from
 * step factors picked by aspect ratio, width and height, applied once per 200 pixels of width and
 * per 125 of height.
 */
using UnityEngine;

public class HealthNitroPaused : MonoBehaviour {
    
    private float screenPercentageFixH;
    private float screenPercentageFixW;
    private float valorW;
    private float valorH;
    private float calcWH;
    public ParticleSystem nitroMaxParticle;

    private Vector2 radarLocation;

    public static HealthNitroPaused instance;
    
    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        valorW =  0f;
        valorH = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        float valor1 = 0.02f;
        float valor2 = -0.01f;

        float valor1multW = 0.0025f;
        float valor2multW = 0.005f;

        valorW = Screen.width;
        valorH = Screen.height;
        calcWH = valorW / valorH;

        // A later branch is reached only when the earlier ones fail; the height checks below then
        // override only the vertical step.
        if (calcWH >= 1.59 && calcWH < 1.8 && Screen.width >= 1180)
        {
            valor1multW = 0.009f;
            valor2multW = 0.015f;

        }
        else if (calcWH > 1.59 && calcWH < 1.8 && Screen.width < 1180)
        {
            valor1multW = 0.004f;
            valor2multW = - 0.002f;
        }
        else if (calcWH >= 1.25 && calcWH < 1.55 && Screen.width != 740 && Screen.width <= 750)
        {
            valor1multW = - 0.002f;
            valor2multW = 0.008f;
        }
        else if (Screen.width != 740 && Screen.width > 745)
        {
           valor1multW = 0.007f;
           valor2multW = 0.015f;
        }

        //HEIGHT
        if (Screen.height >= 460 && Screen.height < 500)
        {
            valor2multW = 0.005f;
        }
        else if (Screen.height >= 550 && Screen.height < 600)
        {
            valor2multW = 0.01f;
        }

        // Runs floor(width/200)+1 times and keeps only the last pass, so the width factor is 0.62
        // - floor(width/200) * valor1multW. Example: 1280x800 picks 0.009 and 0.015, giving 1280 *
        // 0.566 = 724.48.
        for (var i = 0; Screen.width >= i; i += 200)
        {
            screenPercentageFixW = Screen.width * (0.60f + valor1);
            valor1 += -valor1multW;
        }

        // Likewise keeps 0.31 + floor(height/125) * valor2multW; for 800 pixels that is 0.40, so
        // 320.
        for (var i = 0; Screen.height >= i; i += 125)
        {
            screenPercentageFixH = Screen.height * (0.32f + valor2);
            valor2 += valor2multW;
        }


        if (Time.timeScale < 0.5f || MinimapRadar.instance.isPaused || GameManager.instance.levelFinished)
        {
            nitroMaxParticle.Clear();
            // Moves only x, to the screen width, over two seconds; ignoretimescale lets the slide
            // run while the game is paused.
            iTween.MoveTo(this.gameObject,
                          iTween.Hash("x", Screen.width,
                                      "time", 2,
                                      "ignoretimescale", true));

        }
        else
        {
            iTween.MoveTo(this.gameObject,
                          iTween.Hash("x", Screen.width - screenPercentageFixW,
                                      "y", -screenPercentageFixH,
                                      "time", 0.5,
                                      "ignoretimescale", true,
                                      "oncomplete", "activateNitroMaxParticle"));
        }
    }

    void activateNitroMaxParticle()
    {
        nitroMaxParticle.Play();
    }
}
