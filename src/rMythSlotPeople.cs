/*
 * Allocates two six-slot sprite arrays whose elements stay null until assigned.
 */
using UnityEngine;

public class rMythSlotPeople
{
    public UISprite[] NumPeople;
    public UISprite[] NumSeat;
    public rMythSlotPeople()
    {
        NumPeople = new UISprite[6];
        NumSeat = new UISprite[6];

    }
}
