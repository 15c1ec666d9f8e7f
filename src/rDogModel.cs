/*
 * Holds eight dog sprites with eight matching sprite animations, and seven lottery-light objects.
 */
using UnityEngine;

public class rDogModel
{
	public UISprite[] Dog = null;
	public UISpriteAnimation[] DogAni = null;
	public GameObject[] LotteryLight = null;

	public rDogModel()
	{
		Dog = new UISprite[8];
		LotteryLight = new GameObject[7];
		DogAni = new UISpriteAnimation[8];
	}

}
