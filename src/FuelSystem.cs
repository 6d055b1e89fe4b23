using UnityEngine;

/// <summary>
/// The fuel gauge's component on each bus. LevelManger switches it off on all three buses in the
/// free-drive level 13.
/// </summary>
public class FuelSystem : MonoBehaviour
{
}
