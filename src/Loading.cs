/*
 * Drives a loading screen each frame: grows a bar's fill, spins an icon, and counts a percentage
 * label up to 100.
 */
using UnityEngine;
using UnityEngine.UI;
public class Loading : MonoBehaviour
{
    public Image _Rotator;
    public Image _Loading_Bar;
    public Transform textindicator;
    [SerializeField]private float currentamount;
    [SerializeField] private float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        _Loading_Bar.fillAmount += 0.2f * Time.deltaTime;
        _Rotator.transform.Rotate(0,0,-5);

        if(currentamount < 100)
        {
            // At speed 20 the label reaches 100% in about five seconds; the bar fills
            // independently at 0.2 per second.
            currentamount += speed * Time.deltaTime;
            textindicator.GetComponent<Text>().text = ((int)currentamount).ToString() + "%";
        }

        else
        {
            textindicator.GetComponent<Text>().text = "100%";
        }

    }
}
