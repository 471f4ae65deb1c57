/*
 * Routes the player's collisions and interactions to other objects, drains health and oxygen when
 * hazard code calls the Reduce methods, and ends the level when health reaches zero. Touching an
 * object tagged Interactable sends it a Collision message carrying the CharacterController, while
 * touching any QuestionTrigger fires its question. Every Reduce call sets isReceivingDamage, and a
 * coroutine clears it once oxygen has stayed the same for two seconds. GameOver reuses the
 * QuestionManager canvas to show a failing grade and the lose panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(CharacterController))]
public class PlayerCollision : MonoBehaviour
{
    private CharacterController characterController;
    public bool isReceivingDamage;
    private HealthSystem healthSystem;

    public QuestionManager questionManager;
    ScoreManager scoreManager;
    void Awake()
    {
        characterController = GetComponent<CharacterController>();
    }
    void Start()
    {
        // The HealthSystem is found on a child named exactly Health System; without that child the
        // field stays null, and the Reduce methods and Update depend on it.
        if (gameObject.transform.Find("Health System") != null)
        {
            healthSystem = gameObject.transform.Find("Health System").gameObject.GetComponent<HealthSystem>();
        }

        if (GameObject.FindGameObjectWithTag("ScoreManager") != null && GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>() != null)
        {
            scoreManager = GameObject.FindGameObjectWithTag("ScoreManager").GetComponent<ScoreManager>();
        }
    }

    private void OnControllerColliderHit(ControllerColliderHit hit)
    {
        if (hit.gameObject.tag == "Interactable")
        {
            // DontRequireReceiver lets the player touch objects that have no Collision method
            // without an error.
            hit.transform.SendMessage("Collision", characterController, SendMessageOptions.DontRequireReceiver);
        }
        else if (hit.gameObject.GetComponent<QuestionTrigger>() != null)
        {
            hit.gameObject.GetComponent<QuestionTrigger>().TriggerQuestion();
        }
    }

    public void InteractWithObject(RaycastHit hit)
    {
        if (hit.collider.gameObject.tag == "Interactable")
        {
            hit.transform.SendMessage("Collision", characterController, SendMessageOptions.DontRequireReceiver);
        }

    }

    /// <summary>
    /// Each call removes 0.001 oxygen and clamps at 0, so the drain rate depends on how often the
    /// caller invokes it; for example, 600 calls empty a value of 0.6.
    /// </summary>
    public void ReduceOxygen()
    {
        isReceivingDamage = true;
        healthSystem.oxygen.value -= 0.001f;
        if (healthSystem.oxygen.value < 0f)
        {
            healthSystem.oxygen.value = 0f;
        }
    }

    /// <summary>
    /// This is the heavier hazard: 0.01 health and 0.003 oxygen per call, ten times the health
    /// drain of ReduceHealth. Both values clamp at 0 so the exact-zero test in Update can match.
    /// </summary>
    public void ReduceHealthAndOxygen()
    {
        isReceivingDamage = true;
        healthSystem.health.value -= 0.01f;
        healthSystem.oxygen.value -= 0.003f;
        if (healthSystem.health.value < 0f)
        {
            healthSystem.health.value = 0f;
        }
        if (healthSystem.oxygen.value < 0f)
        {
            healthSystem.oxygen.value = 0f;
        }
    }

    public void ReduceHealth()
    {
        isReceivingDamage = true;
        healthSystem.health.value -= 0.001f;

        if (healthSystem.health.value < 0f)
        {
            healthSystem.health.value = 0f;
        }
    }

    private void Update()
    {
        // A new coroutine starts every frame, so many overlapping two-second checks run at once.
        StartCoroutine(TrackPlayerOxygen(healthSystem));
        // The exact comparison with zero works only because every Reduce method clamps negatives
        // to 0; once health is there, GameOver runs again every frame.
        if (healthSystem.health.value == 0.0f)
        {
            GameOver();
        }
    }

    public IEnumerator TrackPlayerOxygen(HealthSystem health_system)
    {
        if (health_system != null)
        {
            float previous_oxygen_level = health_system.oxygen.value;
            yield return new WaitForSeconds(2); //seconds to wait

            float current_oxygen_level = health_system.oxygen.value;
            // Only oxygen is compared, so a health-only hazard does not stop the flag from being
            // cleared; the hazard's next Reduce call sets it again.
            if (previous_oxygen_level - current_oxygen_level == 0 && isReceivingDamage)
            {
                isReceivingDamage = false;
            }
        }
    }

    public void GameOver()
    {
        questionManager.gradeText.text = "Grade: F";
        questionManager.EnableCanvas();
        questionManager.LosePanel();
    }
}
