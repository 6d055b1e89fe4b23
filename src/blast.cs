/*
 * Hides three explosion objects at start; when a collider whose tag contains "Player" enters the
 * trigger, it pushes that body upward, shows the explosions, destroys it after four seconds and,
 * after three, reports mission failure.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class blast : MonoBehaviour
{
    public GameObject explosion;
    public GameObject Bus2Explosion, Bus3Explosion;
    // Start is called before the first frame update
    void Start()
    {
        explosion.SetActive(false);
        Bus2Explosion.SetActive(false);
        Bus3Explosion.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void OnTriggerEnter(Collider col)
    {
      
        if (col.tag.Contains("Player"))
        {
            
            print("here");
            col.gameObject.GetComponent<Rigidbody>().AddForce(0,800, 0, ForceMode.Acceleration);
            explosion.SetActive(true);
            Bus2Explosion.SetActive(true); Bus3Explosion.SetActive(true);
            // Turns on the player's ninth child, so the player needs at least nine children.
            col.transform.GetChild(8).gameObject.SetActive(true);
           
            Destroy(col.gameObject,4);
            StartCoroutine(WaitAndDie());
          
        }
    }

    IEnumerator WaitAndDie()
    {
        yield return new WaitForSeconds(3);
        Score._instance.MissionFailed();
        AudioListener.volume = 0;
        Time.timeScale = .089f;
        // Time was slowed to 0.089 first, so this scaled two-second wait lasts about 22 real
        // seconds.
        yield return new WaitForSeconds(2);
    }
}
