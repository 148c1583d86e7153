/*
 * Shows the car's remaining health as a percentage bar, along with the repair cost.
 * UpdateRepairProgress then drives the bar from a 0 to 1 fraction. On reaching full, it waits a
 * second, hides the screen and returns the camera to the garage.
 */
using UnityEngine;
using System.Collections;

public class RepairCarScreen : GUIScreen
{
	public static RepairCarScreen instance;

	public GUITexture progressBar;
	public GUIText percentText;
	public GUIText percentTextShadow;
	public GUIText repairCost;
	private const float DELAY_BEFORE_HIDE = 1.0f;
	private const float PROGRESS_BAR_MIN_WIDTH = 10;
	private const float PROGRESS_BAR_MAX_WIDTH = 133;
	
	
	public override void Awake ()
	{
		instance = this;
		base.Awake ();
	}

	public override void Show()
	{
		Player player = PlayersManager.instance.GetPlayer();
		
		float health = player.GetCarEntity().health;
		float maxHealth = player.GetCarEntity().maxHealth;

		// Health above the bumper defence as a share of max health, then clamped and truncated.
		// Health 80, bumperDefence 20 and maxHealth 120 give 50.
		float finalValue = ((health - player.GetCarEntity().bumperDefence) * 100) / maxHealth;
		finalValue = Mathf.Clamp(finalValue, 0, 100);

		finalValue = (int)finalValue;
		UpdateProgress(finalValue);
		UpdateRepairPrice(PlayersManager.instance.GetPlayer().GetDamage());
		base.Show();
	}
	
	public IEnumerator UpdateRepairProgress(float value)
	{
		value *= 100;
		UpdateProgress(value);
		if(value >= 100)
		{			
			yield return new WaitForSeconds(DELAY_BEFORE_HIDE);	
			Hide();
			GarageCameraManager.instance.ChangeToGarage();
		}
	}
	
	private float GetProgressBarSize(float value)
	{
		// The width maps 0 to 100 onto 0 to 133 pixels, with a floor of 10. So 50 gives 66.5, and
		// 5 gives 10 instead of 6.65.
		float size = ((PROGRESS_BAR_MAX_WIDTH * value) / 100);
		if(size < PROGRESS_BAR_MIN_WIDTH)
		{
			size = PROGRESS_BAR_MIN_WIDTH;
		}
		else if(size > PROGRESS_BAR_MAX_WIDTH)
		{
			size = PROGRESS_BAR_MAX_WIDTH;
		}
		return size;			
	}

	public void UpdateRepairPrice(float value)
	{
		// The cast truncates, so 49.9 shows as "$ 49".
		repairCost.text = "$ " + (int)value;
	}

	private void UpdateProgress(float value){
		percentText.text = Mathf.Round(value) + "%";
		percentTextShadow.text = percentText.text;
		progressBar.pixelInset = new Rect(	progressBar.pixelInset.x, 
											progressBar.pixelInset.y, 
		 									GetProgressBarSize(value), 
											progressBar.pixelInset.height);
	}
}
