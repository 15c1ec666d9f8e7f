/*
 * Typed loader for scratch rows; it adds nothing to its base.
 */
using UnityEngine;


public class Data_Scratch : TLoader<rScratch>
{

    public Data_Scratch()
    { }
}
