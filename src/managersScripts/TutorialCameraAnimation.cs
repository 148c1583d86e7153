using UnityEngine;
using System.Collections;

/// <summary>
/// Abertura da rodada tutorial (11): a câmera mostra o carro do jogador ("This is you"), um inimigo ("This is your enemy"),
/// depois as telas de passos do tutorial, e chama o callback (PlayersManager.StartRace).
/// Esc (GameManager) ou o botão SkipTutorial (SimpleButtonPause) chamam SkipAnimation, que termina tudo na hora.
/// Os GUITexts de ThisIsYouTextLanguage / ThisIsYourEnemyTextLanguage começam desligados (enabled = false); esta classe os liga.
/// </summary>
public class TutorialCameraAnimation : MonoBehaviour {

	public static TutorialCameraAnimation instance;

	// as telas dos passos, em ordem, no container de telas do ScreenManager (achadas pelo nome do objeto)
	public TutorialStepsScreen[] tutorialSteps;
	public float carShowTime = 3f;
	public float stepTime = 4f;
	public float cameraDistance = 6f;
	public float cameraHeight = 2.5f;

	private bool running;
	private int currentRun;
	private System.Action callback;

	public void Awake() {
		instance = this;
	}

	public bool IsRunning() {
		return running;
	}

	public IEnumerator TutorialAnimation(System.Action callback) {
		int run = ++currentRun;
		this.callback = callback;
		running = true;

		// um frame: os textos pegam a instância no Start, os carros da IA são registrados
		yield return null;
		if (!IsRun(run)) yield break;

		CamSmoothFollow follow = Camera.main.GetComponent<CamSmoothFollow>();
		if (follow != null) {
			follow.enabled = false;
		}

		// 1: o carro do jogador
		ShowCar(PlayersManager.instance.GetPlayer().GetCarEntity());
		ShowTexts(true, false);
		yield return new WaitForSeconds(carShowTime);
		if (!IsRun(run)) yield break;

		// 2: um inimigo
		CarEntity enemy = null;
		Player[] players = PlayersManager.instance.GetPlayers();
		for (int i = 1; i < players.Length && enemy == null; i++) {
			if (players[i] != null && players[i].GetCarEntity() != null) {
				enemy = players[i].GetCarEntity();
			}
		}
		if (enemy != null) {
			ShowCar(enemy);
			ShowTexts(false, true);
			yield return new WaitForSeconds(carShowTime);
			if (!IsRun(run)) yield break;
		}
		ShowTexts(false, false);

		// 3...: as telas dos passos, uma de cada vez
		if (tutorialSteps != null) {
			foreach (TutorialStepsScreen step in tutorialSteps) {
				ScreenManager.instance.ShowScreen(step.gameObject.name, false);
				yield return new WaitForSeconds(stepTime);
				if (!IsRun(run)) yield break;
				ScreenManager.instance.HideScreen(step.gameObject.name);
			}
		}

		Finish();
	}

	public void SkipAnimation() {
		if (running) {
			Finish();
		}
	}

	private bool IsRun(int run) {
		return running && run == currentRun;
	}

	// devolve a câmera ao carro, solta a corrida e chama o callback, uma vez só
	private void Finish() {
		running = false;
		ShowTexts(false, false);
		if (SkipTutorialLanguage.instance != null) {
			SkipTutorialLanguage.instance.gameObject.active = false;
		}
		if (tutorialSteps != null) {
			foreach (TutorialStepsScreen step in tutorialSteps) {
				if (ScreenManager.instance.isVisible(step.gameObject.name)) {
					ScreenManager.instance.HideScreen(step.gameObject.name);
				}
			}
		}
		CamSmoothFollow follow = Camera.main.GetComponent<CamSmoothFollow>();
		if (follow != null) {
			follow.enabled = true;
		}
		// como no fim de PlayersManager.InitialRoundAnimationCoroutine
		PlayersManager.instance.DisableAllCarsNitroShowdown();
		if (MinimapRadar.instance != null) {
			MinimapRadar.instance.isPaused = false;
		}

		System.Action call = callback;
		callback = null;
		if (call != null) {
			call();
		}
	}

	// a câmera na frente do carro, olhando para ele
	private void ShowCar(CarEntity car) {
		if (car == null) return;
		Vector3 front = car.transform.forward;
		front.y = 0;
		Transform cam = Camera.main.transform;
		cam.position = car.transform.position + front.normalized * cameraDistance + Vector3.up * cameraHeight;
		cam.rotation = Quaternion.LookRotation(car.transform.position - cam.position);
	}

	private void ShowTexts(bool you, bool enemy) {
		if (ThisIsYouTextLanguage.instance != null) {
			ThisIsYouTextLanguage.instance.thisIsYou.enabled = you;
			ThisIsYouTextLanguage.instance.thisIsYouShadow.enabled = you;
		}
		if (ThisIsYourEnemyTextLanguage.instance != null) {
			ThisIsYourEnemyTextLanguage.instance.thisIsYourEnemy.enabled = enemy;
			ThisIsYourEnemyTextLanguage.instance.thisIsYourEnemyShadow.enabled = enemy;
		}
	}
}
