using System;
using UnityEngine;

/// <summary>
/// Imagens do personagem: grande (ranking, vencedor) e pequena (lista, radar)
/// </summary>
[Serializable]
public class PlayerAvatar {
	public Texture bigAvatar;
	public Texture smallAvatar;
}
