/*
 * Each time the object is enabled, writes its character's name, description and four STEM scores
 * into the UI texts. It sets each score bar's fill to the score divided by max_param_value.
 */
using UnityEngine;
using UnityEngine.UI;

public class character_parametrs : MonoBehaviour {

    public string char_name;
    public string description;

    public int science;
    public int technology;
    public int engineering;
    public int mathematics;

    public int max_param_value;

    public Text char_name_text;
    public Text description_text;
    public Text science_text;
    public Text technology_text;
    public Text engineering_text;
    public Text mathematics_text;

    public Image science_image;
    public Image technology_image;
    public Image engineering_image;
    public Image mathematics_image;

    // Use this for initialization
    private void OnEnable () {
        char_name_text.text = char_name;
        description_text.text = description;
        science_text.text = "SCIENCE " + science;
        technology_text.text = "TECHNOLOGY " + technology;
        engineering_text.text = "ENGINEERING " + engineering;
        mathematics_text.text = "MATHEMATICS " + mathematics;
        // The cast to float avoids integer division: science 3 with max 5 fills 0.6, where int
        // division would give 0. With max 0, the float division gives infinity or NaN rather than
        // an exception.
        science_image.fillAmount = (float)science / max_param_value;
        technology_image.fillAmount = (float)technology / max_param_value;
        engineering_image.fillAmount = (float)engineering / max_param_value;
        mathematics_image.fillAmount = (float)mathematics / max_param_value;
    }
    // Update is called once per frame
    void Update () {

    }
}
