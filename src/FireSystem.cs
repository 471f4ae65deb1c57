/*
 * Gives a fire or smoke volume a health value held in a UI slider: a collider named Extinguisher
 * lowers it while inside the trigger, it regrows while no gas is sprayed, and at zero the effect
 * and object switch off; players inside are hurt through PlayerCollision according to FireType.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Experimental.VFX;
using UnityEngine.UI;

[RequireComponent(typeof(VisualEffect))]
public class FireSystem : MonoBehaviour
{
    [Header("Fire Settings")]
    [SerializeField]
    private float regenerationSpeed = 0.09f;

    [SerializeField]
    private FireExtinguisher fireExtinguisher;

    [SerializeField]
    private FireType fireType;

    [SerializeField]
    private GameObject healthObject;
    [SerializeField]
    private Slider healthSlider;

    // Update is called once per frame
    void Update()
    {
        // Regrowth pauses whenever the linked extinguisher sprays at all, not only when it sprays
        // at this fire.
        if(fireExtinguisher.isGasBeingSprayed == false)
        {
            IncreaseFireHealth();
        }
    }

    void Start()
    {
        TurnFireHealthObjectOff();
    }

    private void OnTriggerStay(Collider other)
    {
        switch (fireType)
        {
            case FireType.Smoke:
                if (other.gameObject.tag == "Player")
                {
                    other.GetComponent<PlayerCollision>().ReduceOxygen();
                }
                break;

            case FireType.Fire:
                if (other.gameObject.tag == "Player")
                {
                    other.GetComponent<PlayerCollision>().ReduceHealth();
                }
                if (other.gameObject.name == "Extinguisher")
                {
                    TurnFireHealthObjectOn();
                    ReduceFireHealth();
                    // The slider clamps its value to its range, so repeated subtraction lands
                    // exactly on the minimum, and with a minimum of 0 this test passes; disabling
                    // the object stops both OnTriggerStay and Update, so the fire stays out.
                    if (healthSlider.value == 0)
                    {
                        GetComponent<VisualEffect>().Stop();
                        transform.GetChild(0).gameObject.SetActive(false);
                        gameObject.SetActive(false);
                    }
                }
                break;

            case FireType.FireAndSmoke:
                if (other.gameObject.tag == "Player")
                {
                    other.GetComponent<PlayerCollision>().ReduceHealthAndOxygen();
                }
                if (other.gameObject.name == "Extinguisher")
                {
                    TurnFireHealthObjectOn();
                    ReduceFireHealth();
                    if (healthSlider.value == 0)
                    {
                        GetComponent<VisualEffect>().Stop();
                        transform.GetChild(0).gameObject.SetActive(false);
                        gameObject.SetActive(false);
                    }
                }
                else
                {
                    // Any other collider staying in the trigger, the player included, hides the
                    // bar again; the Fire case has no such branch.
                    TurnFireHealthObjectOff();
                }
                break;
        }

    }

    public void IncreaseFireHealth()
    {
        // Only a partly burnt fire regrows, so one at 0 or at full health is left as is; at 0.09
        // per second a fire at 0.5 needs about 5.6 seconds to reach 1.
        if(healthSlider.value > 0 && healthSlider.value < 1)
            healthSlider.value += regenerationSpeed * Time.deltaTime;
    }

    public void TurnFireHealthObjectOff()
    {
        healthObject.SetActive(false);
    }

    public void TurnFireHealthObjectOn()
    {
        healthObject.SetActive(true);
    }

    public void ReduceFireHealth()
    {
        // At 0.5 per second, a fire at full health 1 goes out after about two seconds of contact.
        healthSlider.value = (healthSlider.value - 0.5f * Time.deltaTime);
    }

    //Create all the fire types for our fires/smoke
    enum FireType
    { 
        Smoke,
        Fire,
        FireAndSmoke
    }
}
