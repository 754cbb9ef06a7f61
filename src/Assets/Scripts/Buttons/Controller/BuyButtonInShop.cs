/*
 * Clickable whose Start and Update are empty and whose click only returns 0.
 */
using System;
using UnityEngine;
using Math = System.Math;

public class BuyButtonInShop : MonoBehaviour, IClickable
{

    void Start()
    {

    }

    void Update()
    {

    }

    public float Clicked()
    {
        return 0;
    }

}
