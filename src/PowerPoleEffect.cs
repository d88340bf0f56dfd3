/*
 * Plays a fire effect when the player hits the pole, then destroys the pole 0.2 seconds later,
 * adds 100 to the stored level score and counts one finished target.
 */
using UnityEngine;

public class PowerPoleEffect : MonoBehaviour
{
    public ParticleSystem FireEffect1;
    public ParticleSystem FireEffect2;

    void Start()
    {
        // When no object with this name exists, the effect assigned in the inspector is kept.
        if (GameObject.Find("Magma Burst"))
        {
            FireEffect1 = GameObject.Find("Magma Burst").GetComponent<ParticleSystem>();
        }
    }

    void Update() 
    {
        // DeltaAngle maps 350° to -10°, so only tilts of 20° or more in the positive direction
        // reset the pole.
        if (Mathf.DeltaAngle(0, transform.rotation.eulerAngles.z) >= 20)
        {
            transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    void OnCollisionEnter(Collision ColObj)
    {
        if (ColObj.gameObject.tag == "Player")
        {
            Invoke("DestroyMe", 0.2f);
            FireEffect1.Play();
            FireEffect1.gameObject.SetActive(true);
            Debug.Log("dinohitpowerpole");
        }
    }

    void DestroyMe()
    {
        Destroy(gameObject);
        PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + 100);
        GameManager.TargetsFinished++;
    }
}
