/*
 * Serializable reward entry holding a unit label, amount and sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Dailyahihi
{
   [System.Serializable]
   public class Reward
    {    public string unit;
        public int reward;
        public Sprite sprite;
    }
}
