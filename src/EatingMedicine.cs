/*
 * Makes a draggable medicine that the character swallows on touching a "mouth" collider. It raises
 * health below its cap, decrements the matching MedicineScene stock counter, shows the effects and
 * asks MedicineScene for another medicine. After 0.5 s it saves all nine medicine counters to
 * PlayerPrefs and destroys itself.
 */
using UnityEngine;
public class EatingMedicine : MonoBehaviour
{
    /// <summary>
    /// Set by the parent's press and release callbacks.
    /// </summary>
    public bool pressed;

    public GameObject gesture;
    public ParticleEmitter Particle;
    public GameObject eatingAnimation;
    public GameObject BooHealthParticle;
    int medicineNumber;
    // Use this for initialization
    void Start()
    {
        pressed = false;
    }
    public void OnParentPressed()
    {
        pressed = true;
        // Hides the drag hint on first press.
        gesture.SetActive(false);
    }
    public void OnParentRelease()
    {
        pressed = false; 
    }
    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "mouth")
        {
            eatingAnimation.SetActive(true);
            // The eating sound and health particle play only when health is below 100; the eating
            // animation always plays.
            if (GamePlay.booHealth < 100f)
            {
                GamePlay.booHealth++;
                BooHealthParticle.SetActive(true);
                SoundManager.Instance.BooEatingMedicineSound();
            }
            // Texture name must be an integer; values 1–9 choose a counter, and others change no
            // stock.
            medicineNumber = int.Parse(gameObject.GetComponent<UITexture>().mainTexture.name);

            if (medicineNumber == 1)
            {
                MedicineScene.numberOfMedicine1--;
            }
            else if (medicineNumber == 2)
            {
                MedicineScene.numberOfMedicine2--;
            }
            else if (medicineNumber == 3)
            {
                MedicineScene.numberOfMedicine3--;
            }
            else if (medicineNumber == 4)
            {
                MedicineScene.numberOfMedicine4--;
            }
            else if (medicineNumber == 5)
            {
                MedicineScene.numberOfMedicine5--;
            }
            else if (medicineNumber == 6)
            {
                MedicineScene.numberOfMedicine6--;
            }
            else if (medicineNumber == 7)
            {
                MedicineScene.numberOfMedicine7--;
            }
            else if (medicineNumber == 8)
            {
                MedicineScene.numberOfMedicine8--;
            }
            else if (medicineNumber == 9)
            {
                MedicineScene.numberOfMedicine9--;
            }
            // Stops re-triggering and dragging during the 0.5 s tween toward the mouth.
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<ToolController>().enabled = false;
            TweenPosition.Begin(gameObject, 0.5f, other.transform.position, true);
            gameObject.GetComponent<TweenScale>().PlayForward();
            Particle.gameObject.SetActive(true);
            Particle.emit = true;
            // Replacement spawns immediately, before this object is destroyed.
            MedicineScene.Instance.SpawnNewMedicine();
            Invoke("DeactiveThis", 0.5f);
        }
    }
    void DeactiveThis()
    {
        // Saves every medicine counter, not only the one just used.
        PlayerPrefs.SetInt("NumberOfMedicine1", MedicineScene.numberOfMedicine1);
        PlayerPrefs.SetInt("NumberOfMedicine2", MedicineScene.numberOfMedicine2);
        PlayerPrefs.SetInt("NumberOfMedicine3", MedicineScene.numberOfMedicine3);
        PlayerPrefs.SetInt("NumberOfMedicine4", MedicineScene.numberOfMedicine4);
        PlayerPrefs.SetInt("NumberOfMedicine5", MedicineScene.numberOfMedicine5);
        PlayerPrefs.SetInt("NumberOfMedicine6", MedicineScene.numberOfMedicine6);
        PlayerPrefs.SetInt("NumberOfMedicine7", MedicineScene.numberOfMedicine7);
        PlayerPrefs.SetInt("NumberOfMedicine8", MedicineScene.numberOfMedicine8);
        PlayerPrefs.SetInt("NumberOfMedicine9", MedicineScene.numberOfMedicine9);
        BooHealthParticle.SetActive(false);
        eatingAnimation.SetActive(false);
        Particle.emit = false;
        Particle.gameObject.SetActive(false);
        // Runs 0.5 s after the trigger, when the tween has ended.
        Destroy(gameObject);
    }
}
