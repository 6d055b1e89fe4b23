/*
 * Sets up a driving scene from two saved integers. Start reads the "color" preference to decide
 * which of three bus objects is active, then calls levelmange, which reads the "Levels" preference
 * and lays out the chosen level. Each level branch turns on that level's content and instruction
 * panel and puts all three buses on one spawn marker. It then either moves a fixed camera and
 * enables door animations, or switches to the other camera rig. The bus choice runs before the
 * level layout, and this class only reads the two preferences, never writes them.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

/// <summary>
/// Holds only Inspector-assigned references. Each level branch uses its own fields directly, so any
/// unassigned field that a branch touches throws when that level loads.
/// </summary>
public class LevelManger : MonoBehaviour
{
    /// <summary>
    /// One of three alternative bus models. Start keeps just one of them active by the "color"
    /// value, yet levelmange positions all three.
    /// </summary>
    public GameObject Player1Bus;
    public GameObject Player2Bus;
    public GameObject Player3Bus;
    /// <summary>
    /// Spawn markers read only for their position and rotation; lvlN serves the level whose
    /// "Levels" value is N, from 1 to 13.
    /// </summary>
    public GameObject lvl1, lvl2, lvl3, lvl4, lvl5, lvl6, lvl7, lvl8, lvl9, lvl10, lvl11,lvl12, lvl13;
    /// <summary>
    /// Per-level content roots switched on by levels 1 to 12. Level 13 has no entry and turns on
    /// nothing from this list.
    /// </summary>
    public GameObject l1, l2, l3, l4, l5, l6, l7, l8, l9, l10, l11,l12;
    /// <summary>
    /// Camra is the camera that gets moved, and camN holds its pose for level N. There is no cam5
    /// or cam9 because levels 5, 9 and 13 activate RCCCamra instead of moving Camra. CamraSolider
    /// is switched on exactly where RCCCamra is switched off, and the reverse.
    /// </summary>
    public GameObject Camra, cam1, cam2, cam3, cam4, cam6, cam7, cam8, cam10, cam11, cam12, RCCCamra, CamraSolider;
    /// <summary>
    /// Door animators for the three buses. Every fixed-camera level enables all six, so the doors
    /// of hidden buses are enabled too.
    /// </summary>
    public Animator player1busleftdoor, player1busrightdoor, player2busleftdoor, player2busrightdoor, player3busleftdoor, player3busrightdoor;
    /// <summary>
    /// One instruction panel per level from 1 to 12, each turned on beside its matching l object.
    /// FuelBar is touched only by level 13, which hides it.
    /// </summary>
    public GameObject l1instr, l2instr, l3instr, l4instr, l5instr, l6instr, l7instr, l8instr, l9instr, l10instr, l11instr,l12instr,FuelBar;
    /// <summary>
    /// Chooses the bus before anything is placed, then lays out the level.
    /// </summary>
    private void Start()
    {
        // GetInt returns 0 for a missing key, so a missing or out-of-range "color" matches no
        // branch and the buses keep whatever active state the scene gave them. For example, a
        // stored 2 hides buses 1 and 3 and shows bus 2.
        if(PlayerPrefs.GetInt("color")==1)
        {
            Player1Bus.SetActive(true);
            Player2Bus.SetActive(false);
            Player3Bus.SetActive(false);
        }
        else if(PlayerPrefs.GetInt("color") == 2)
        {
            Player1Bus.SetActive(false);
            Player2Bus.SetActive(true);
            Player3Bus.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("color") == 3)
        {
            Player1Bus.SetActive(false);
            Player2Bus.SetActive(false);
            Player3Bus.SetActive(true);
        }
        // Runs even when no bus branch matched, so the level is still laid out with the scene's
        // default bus visibility.
        levelmange();
    }
    /// <summary>
    /// Lays out one level from the "Levels" preference. It only switches objects on and poses
    /// transforms, so a repeat call leaves anything an earlier call turned on still on. Values
    /// outside 1 to 13, including the 0 that GetInt returns for a missing key, match no branch and
    /// leave the scene unchanged.
    /// </summary>
    public void levelmange()
    {
        // Worked case: with Levels set to 7, the code switches on l7 and l7instr, places all buses
        // at lvl7, copies cam7's pose to Camra and enables the six door animators. The
        // fixed-camera levels 1 to 4, 6 to 8 and 10 to 12 all follow this shape with their own N.
        if (PlayerPrefs.GetInt("Levels") == 1)
        {
            // Fixed-camera levels turn RCCCamra off and CamraSolider on. Each call sets only its
            // own object, so the slightly different order of these calls across branches gives the
            // same final state.
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l1.SetActive(true);
            l1instr.SetActive(true);
            // Position and rotation are copied separately. Without the rotation line, the bus
            // would sit at the marker with whatever orientation the scene gave it.
            Player1Bus.transform.position = lvl1.transform.position;
            Player1Bus.transform.rotation = lvl1.transform.rotation;

            // Buses hidden by Start are placed as well, because nothing here checks which bus is
            // active.
            Player2Bus.transform.position = lvl1.transform.position;
           Player2Bus.transform.rotation = lvl1.transform.rotation;
            Player3Bus.transform.position = lvl1.transform.position;
            Player3Bus.transform.rotation = lvl1.transform.rotation;

            // Camra takes cam1's world pose. The camN objects only supply a pose and are never
            // activated here.
            Camra.transform.position = cam1.transform.position;
            Camra.transform.rotation = cam1.transform.rotation;
            // The fields are already Animators, so GetComponent<Animator>() resolves to the
            // Animator on the same GameObject. Enabling it lets the door animation run, which
            // levels 5, 9 and 13 never do.
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
           
        }
        else if (PlayerPrefs.GetInt("Levels") == 2)
        {
            // Level 2 repeats level 1 with l2, l2instr, lvl2 and cam2.
            l2.SetActive(true);
           RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l2instr.SetActive(true);
            Player1Bus.transform.position = lvl2.transform.position;
            Player1Bus.transform.rotation = lvl2.transform.rotation;

            Player2Bus.transform.position = lvl2.transform.position;
            Player2Bus.transform.rotation = lvl2.transform.rotation;
            Player3Bus.transform.position = lvl2.transform.position;
            Player3Bus.transform.rotation = lvl2.transform.rotation;

            Camra.transform.position = cam2.transform.position;
            Camra.transform.rotation = cam2.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 3)
        {
            l3.SetActive(true);
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l3instr.SetActive(true);
            Player1Bus.transform.position = lvl3.transform.position;
            Player1Bus.transform.rotation = lvl3.transform.rotation;

            Player2Bus.transform.position = lvl3.transform.position;
            Player2Bus.transform.rotation = lvl3.transform.rotation;
            Player3Bus.transform.position = lvl3.transform.position;
            Player3Bus.transform.rotation = lvl3.transform.rotation;

            Camra.transform.position = cam3.transform.position;
            Camra.transform.rotation = cam3.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 4)
        {
            l4.SetActive(true);
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l4instr.SetActive(true);
            Player1Bus.transform.position = lvl4.transform.position;
            Player1Bus.transform.rotation = lvl4.transform.rotation;

            Player2Bus.transform.position = lvl4.transform.position;
            Player2Bus.transform.rotation = lvl4.transform.rotation;
            Player3Bus.transform.position = lvl4.transform.position;
            Player3Bus.transform.rotation = lvl4.transform.rotation;

            Camra.transform.position = cam4.transform.position;
            Camra.transform.rotation = cam4.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 5)
        {
            // Level 5 uses the other camera rig: it activates RCCCamra, hides CamraSolider, and
            // neither moves Camra nor enables any door animator.
            l5.SetActive(true);
            RCCCamra.SetActive(true);
            CamraSolider.SetActive(false);
            l5instr.SetActive(true);
            // Only the buses are positioned here; no camN pose is copied, since there is no cam5.
            Player1Bus.transform.position = lvl5.transform.position;
            Player1Bus.transform.rotation = lvl5.transform.rotation;

            Player2Bus.transform.position = lvl5.transform.position;
            Player2Bus.transform.rotation = lvl5.transform.rotation;
            Player3Bus.transform.position = lvl5.transform.position;
            Player3Bus.transform.rotation = lvl5.transform.rotation;

            
        }
        else if (PlayerPrefs.GetInt("Levels") == 6)
        {
            // Level 6 turns on its instruction panel before swapping cameras, which ends in the
            // same state as the other fixed-camera branches.
            l6.SetActive(true);
            l6instr.SetActive(true);
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            Player1Bus.transform.position = lvl6.transform.position;
            Player1Bus.transform.rotation = lvl6.transform.rotation;

            Player2Bus.transform.position = lvl6.transform.position;
            Player2Bus.transform.rotation = lvl6.transform.rotation;
            Player3Bus.transform.position = lvl6.transform.position;
            Player3Bus.transform.rotation = lvl6.transform.rotation;

            Camra.transform.position = cam6.transform.position;
            Camra.transform.rotation = cam6.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 7)
        {
            l7.SetActive(true);
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l7instr.SetActive(true);
            Player1Bus.transform.position = lvl7.transform.position;
            Player1Bus.transform.rotation = lvl7.transform.rotation;

            Player2Bus.transform.position = lvl7.transform.position;
            Player2Bus.transform.rotation = lvl7.transform.rotation;
            Player3Bus.transform.position = lvl7.transform.position;
            Player3Bus.transform.rotation = lvl7.transform.rotation;

            Camra.transform.position = cam7.transform.position;
            Camra.transform.rotation = cam7.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 8)
        {
            l8.SetActive(true);
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l8instr.SetActive(true);
            Player1Bus.transform.position = lvl8.transform.position;
            Player1Bus.transform.rotation = lvl8.transform.rotation;

            Player2Bus.transform.position = lvl8.transform.position;
            Player2Bus.transform.rotation = lvl8.transform.rotation;
            Player3Bus.transform.position = lvl8.transform.position;
            Player3Bus.transform.rotation = lvl8.transform.rotation;

            Camra.transform.position = cam8.transform.position;
            Camra.transform.rotation = cam8.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 9)
        {
            // Level 9 follows level 5's pattern with l9, l9instr and lvl9, again leaving Camra
            // where it was.
            l9.SetActive(true);
            RCCCamra.SetActive(true);
            CamraSolider.SetActive(false);
            l9instr.SetActive(true);
            Player1Bus.transform.position = lvl9.transform.position;
            Player1Bus.transform.rotation = lvl9.transform.rotation;

            Player2Bus.transform.position = lvl9.transform.position;
            Player2Bus.transform.rotation = lvl9.transform.rotation;
            Player3Bus.transform.position = lvl9.transform.position;
            Player3Bus.transform.rotation = lvl9.transform.rotation;
            
        }
        else if (PlayerPrefs.GetInt("Levels") == 10)
        {
            // Levels 10 to 12 return to the fixed-camera pattern, with their matching cam10 to
            // cam12 poses.
            l10.SetActive(true);
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l10instr.SetActive(true);
            Player1Bus.transform.position = lvl10.transform.position;
            Player1Bus.transform.rotation = lvl10.transform.rotation;

            Player2Bus.transform.position = lvl10.transform.position;
            Player2Bus.transform.rotation = lvl10.transform.rotation;
            Player3Bus.transform.position = lvl10.transform.position;
            Player3Bus.transform.rotation = lvl10.transform.rotation;

            Camra.transform.position = cam10.transform.position;
            Camra.transform.rotation = cam10.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 11)
        {
            l11.SetActive(true);
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l11instr.SetActive(true);
            Player1Bus.transform.position = lvl11.transform.position;
            Player1Bus.transform.rotation = lvl11.transform.rotation;

            Player2Bus.transform.position = lvl11.transform.position;
            Player2Bus.transform.rotation = lvl11.transform.rotation;
            Player3Bus.transform.position = lvl11.transform.position;
            Player3Bus.transform.rotation = lvl11.transform.rotation;

            Camra.transform.position = cam11.transform.position;
            Camra.transform.rotation = cam11.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 12)
        {
            l12.SetActive(true);
            RCCCamra.SetActive(false);
            CamraSolider.SetActive(true);
            l12instr.SetActive(true);
            Player1Bus.transform.position = lvl12.transform.position;
            Player1Bus.transform.rotation = lvl12.transform.rotation;

            Player2Bus.transform.position = lvl12.transform.position;
            Player2Bus.transform.rotation = lvl12.transform.rotation;
            Player3Bus.transform.position = lvl12.transform.position;
            Player3Bus.transform.rotation = lvl12.transform.rotation;

            Camra.transform.position = cam12.transform.position;
            Camra.transform.rotation = cam12.transform.rotation;
            player1busleftdoor.GetComponent<Animator>().enabled = true;
            player1busrightdoor.GetComponent<Animator>().enabled = true;
            player2busleftdoor.GetComponent<Animator>().enabled = true;
            player2busrightdoor.GetComponent<Animator>().enabled = true;
            player3busleftdoor.GetComponent<Animator>().enabled = true;
            player3busrightdoor.GetComponent<Animator>().enabled = true;
        }
        else if (PlayerPrefs.GetInt("Levels") == 13)
        {
            // Level 13 has no content root or instruction panel and uses RCCCamra like levels 5
            // and 9.
            RCCCamra.SetActive(true);
            CamraSolider.SetActive(false);
            // Hides the fuel display, matching the FuelSystem components that are disabled below.
            FuelBar.SetActive(false);
            // The buses still get the lvl13 spawn pose, as in every other level.
            Player1Bus.transform.position = lvl13.transform.position;
            Player1Bus.transform.rotation = lvl13.transform.rotation;

            Player2Bus.transform.position = lvl13.transform.position;
            Player2Bus.transform.rotation = lvl13.transform.rotation;
            Player3Bus.transform.position = lvl13.transform.position;
            Player3Bus.transform.rotation = lvl13.transform.rotation;
            
            // Each bus must carry a FuelSystem component, because all three are fetched and
            // disabled, hidden ones included. No branch here turns them back on.
            Player1Bus.GetComponent<FuelSystem>().enabled=false;
            Player2Bus.GetComponent<FuelSystem>().enabled = false;
            Player3Bus.GetComponent<FuelSystem>().enabled = false;
        }

    }
    
    // Update is called once per frame
    void Update()
    {

    }
  

}
