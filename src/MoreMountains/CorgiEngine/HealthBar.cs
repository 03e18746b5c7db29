/*
 * Shows health as heart icons by hiding one heart per missing health point, read from the
 * GameManager player.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using MoreMountains.Tools;

namespace MoreMountains.CorgiEngine {
    public class HealthBar : MonoBehaviour {
        [SerializeField] private GameObject[] hearts;

        public void UpdateHealthStatus() {
            int emptyHealth = PersistentSingleton<GameManager>.Instance.Player.DefaultBehaviorParameters.MaxHealth
                - PersistentSingleton<GameManager>.Instance.Player.Health;

            for (int i = 0; i < hearts.Length; i++) {
                hearts[i].SetActive(true);

                // Hearts are hidden from index zero upward; for example, max 5 and health 3 hides
                // hearts 0 and 1.
                if (emptyHealth > 0) {
                    hearts[i].SetActive(false);
                    emptyHealth--;
                }
            }
        }
    }
}
