/*
 * Serializable product entry pairing an id with a consumable flag.
 */
using UnityEngine;

[System.Serializable]
public class ProductID
{
    public string id;
    public bool isConsumable;
}
