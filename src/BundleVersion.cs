/*
 * Derives from SingletonBase of its own type and adds no members.
 */
using UnityEngine;

public class BundleVersion : SingletonBase<BundleVersion>
{
}
