/*
 * Drains and refills the player's health and oxygen sliders each frame: sprinting and low oxygen
 * cost resources, and oxygen recovers only after a delay while PlayerCollision reports no damage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class HealthSystem : MonoBehaviour
{
    public Slider health;
    public Slider oxygen;
    public int timeToWait;

    public bool canSprint;

    public float minOxygenLevel;
    private void Awake()
    {
        if (timeToWait == 0)
            timeToWait = 3;
        // Negative values pass this check and are kept.
        if(minOxygenLevel == 0 || minOxygenLevel > 1)
        {
            Debug.LogWarning("Minimum Oxygen Level is between 0 and 1 \n Setting minimum oxygen level to 0.2 ");
            minOxygenLevel = 0.2f;
        }
    }
    // Update is called once per frame
    void Update()
    {
        // A new coroutine starts every frame, so once the first delay has passed, earlier ones
        // finish about one per frame, each adding oxygen.
        StartCoroutine(IncreaseOxygen());

        SprintCheck();

        ReduceOxygenWhileSprinting();

        ReduceHealth();
    }
    /// <summary>
    /// We decrease the health system, when oxygen is low.
    /// The fire system will decide whether to reduce oxygen.
    /// </summary>
    public void ReduceHealth()
    {
        if (oxygen.value < minOxygenLevel)
        {
            health.value = health.value - (0.1f * Time.deltaTime);
        }
    }

    public IEnumerator IncreaseOxygen()
    {
        bool isReceivingDamage = gameObject.transform.parent.gameObject.GetComponent<PlayerCollision>().isReceivingDamage;
        if (oxygen.value <= 1 && !isReceivingDamage)
        {
            yield return new WaitForSeconds(timeToWait);

            // Damage is checked again after the wait, so a hit during the delay cancels this step.
            if (!gameObject.transform.parent.gameObject.GetComponent<PlayerCollision>().isReceivingDamage)
                oxygen.value = (oxygen.value + (0.1f * Time.deltaTime));
        }
    }

    public void ReduceOxygenWhileSprinting()
    {
        if(Input.GetKey(KeyCode.LeftShift) && Input.GetKey(KeyCode.W) && canSprint)
        {
            oxygen.value = oxygen.value - (0.3f * Time.deltaTime);
        }
    }

    public void SprintCheck()
    {
        // Sprinting switches off at 0.2 oxygen and back on only when oxygen is exactly 1; in
        // between the last state holds, e.g. at 0.5 after dropping below 0.2 the player still
        // cannot sprint.
        if(oxygen.value <= 0.2f)
        {
            canSprint = false;
        }
        else if(oxygen.value == 1)
        {
            canSprint = true;
        }
    }
}
