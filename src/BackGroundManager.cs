/*
 * Picks one of two background sprites from the parity of a counter shared by every instance. The
 * counter rises in Awake and again on each later re-enable, so a recycled background can switch
 * image.
 */
using UnityEngine;

public class BackGroundManager : MonoBehaviour
{
    public Sprite firstBackground;
    public Sprite secondBackground;
    private static int backgroundNumber;
    private SpriteRenderer spriterenderer;
    /// <summary>
    /// Stays true until Start runs, so the OnEnable that follows Awake neither counts twice nor
    /// selects before Start.
    /// </summary>
    private bool firstCreated = true;


    private void Awake()
    {
        spriterenderer = GetComponent<SpriteRenderer>();
        backgroundNumber++;
    }
    private void OnEnable()
    {
        if (!firstCreated)
        {
            backgroundNumber++;
            SelectBackground();
        }
    }
    // Start is called before the first frame update
    void Start()
    {
        SelectBackground();
        firstCreated = false;
    }

    private void SelectBackground()
    {
        // Odd counts, e.g. 3 (3 % 2 == 1), give firstBackground; even counts give
        // secondBackground.
        if (backgroundNumber % 2 == 1)
        {
            spriterenderer.sprite = firstBackground;
        }
        else if (backgroundNumber % 2 == 0)
        {
            spriterenderer.sprite = secondBackground;
        }
    }
}
