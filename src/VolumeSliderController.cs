using UnityEngine;
using UnityEngine.UI;

public class VolumeSliderController : MonoBehaviour
{

    public Slider yourSlider;
    public Text yourVolumeText;

    // Start is called before the first frame update
    void Start()
    {
        Slider volSlider = yourSlider.GetComponent<Slider>();
        
        volSlider.onValueChanged.AddListener(delegate
        {
            TaskOnSelect(volSlider.value);
        });
    }

    void TaskOnSelect(float value)
    {
        // Reads the slider directly; value is on the 0 to 1 scale AudioListener.volume uses.
        AudioListener.volume = yourSlider.value;
    }

    // Update is called once per frame
    void Update()
    {
        // Shown as a whole percent, so 0.456 reads 45%.
        yourVolumeText.text = Mathf.FloorToInt(yourSlider.value * 100).ToString() +  "%";
    }
}
