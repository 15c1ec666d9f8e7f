/*
 * Two-part bonus number display, red and blue. Each part has ten digit sprites, a drawn number, a
 * spin speed, a slow-down flag, a timer and ten index slots.
 */
using UnityEngine;

public class rBonusItem
{
	public GameObject Bar = null;

	public UISprite[] RedNumber = null;
	public UISprite[] BlueNumber = null;

	public UISprite LaBar = null;


	public int RedLotteryNumber = 0;
	public int BlueLotteryNumber = 0;
	public float RedSlotSpeed = 0.0f;
	public float BlueSlotSpeed = 0.0f;
	public bool bStartRedSlow = false;
	public bool bStartBlueSlow = false;

	public int[] RedNumberIndex = null;
	public int[] BlueNumberIndex = null;
	public float RedTimer = 0.0f;
	public float BlueTimer = 0.0f;

	/// <summary>
	/// Only the sprite and index arrays are created here. Bar and LaBar stay null until they are
	/// assigned.
	/// </summary>
	public rBonusItem()
	{
		RedNumber = new UISprite[10];
		BlueNumber = new UISprite[10];
		RedNumberIndex = new int[10];
		BlueNumberIndex = new int[10];
	}

}
