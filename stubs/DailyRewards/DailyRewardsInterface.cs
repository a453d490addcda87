// Stands in for the Daily Rewards asset's (Niobium Studios) interface script; src names it only as a field type.
// No stand-in-only API.
using UnityEngine;

public class DailyRewardsInterface : MonoBehaviour
{
}
