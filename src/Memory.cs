using System;
using UnityEngine;

//======================================================================//
/// <summary>
/// Memory.
/// </summary>
//======================================================================//
public class Memory : SingletonBase<Memory>
{
}
