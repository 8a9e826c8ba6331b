using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a black panel from opaque to clear over passTime seconds, then hides it.
/// </summary>
public class FadePanel : MonoBehaviour
{
    private Image m_image;
    [SerializeField]
    private float passTime;
    private float fadeRate;
    Color color = Color.black;




    private void Awake()
    {
        
        m_image = GetComponent<Image>();
    }
    
    // Start is called before the first frame update
    void Start()
    {
        color.a = 1;
        m_image.color = color;
        // The fade rate per second, e.g. a passTime of 2 gives 0.5 alpha lost each second; a
        // passTime of zero makes it infinite.
        fadeRate = 1 / passTime;
    }

    // Update is called once per frame
    void Update()
    {
        color.a -= fadeRate * Time.deltaTime;
        m_image.color = color;

        if(color.a <= 0)
        {
            // Deactivating the panel stops Update running, so the alpha never goes further.
            this.gameObject.SetActive(false);
        }

        
    }
}
