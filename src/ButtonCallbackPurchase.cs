/*
 * Delegate type that takes a shop catalog and item and returns nothing.
 */
using UnityEngine;

public delegate void ButtonCallbackPurchase(SSvCpShopCatalog catalog, SSvCpShopItems item);
