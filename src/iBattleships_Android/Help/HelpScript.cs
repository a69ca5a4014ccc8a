/*
 * Plays the help images as a slideshow using two child GUITextures. A press starts an iTween value
 * tween whose Slide callback moves both textures together. ShowNextComplete then swaps the two
 * references, so the newly shown image becomes the first texture for the next slide.
 */
using UnityEngine;

public class HelpScript : MonoBehaviour 
{
    #region Fields
    private int m_currentImageIndex;
    private GUITexture m_firstTexture;
    private GUITexture m_secondTexture;
    #endregion

    #region Public attributes
    // Textures
    public Texture[] Images;
    #endregion

    #region Initialization
    // Start is called just before any of the Update methods is called the first time
    void Start () {

        // Prepare all the textures
        Images = Globalization.Textures.Prepare(Images);

        m_firstTexture = transform.GetChild(0).guiTexture;
        m_secondTexture = transform.GetChild(1).guiTexture;

        m_firstTexture.texture = Images[0];
        m_secondTexture.texture = Images[0];
	}
	#endregion

    #region Screens methods
    private void Update()
    {
        // Ignored while a tween on this object is still running, so holding the button does not
        // start overlapping slides.
        if (SHInput.GetMouseButton(0) && iTween.Count(gameObject) == 0)
        {
            ShowNext();
        }
    }

    private void ShowNext()
    {
        // Wraps the index: with 3 images, index 2 is reset to -1 and then incremented to 0. Since
        // Images[0] is shown at start, the first press shows Images[1].
        if (m_currentImageIndex >= Images.Length - 1)
        {
            m_currentImageIndex = -1;
        }
        m_currentImageIndex++;

        m_secondTexture.texture = Images[m_currentImageIndex];

        iTweenHelper.ValueTo(
            gameObject,
            "from",
        -Screen.width / 2,
            "to",
            Screen.width / 2,
            "time",
            1f,
            "easetype",
            iTween.EaseType.easeInOutBack,
            "onupdate",
            "Slide",
            "oncomplete",
            "ShowNextComplete"
        );
    }

    private void ShowNextComplete()
    {
        GUITexture tempTexture;

        // Swap textures
        tempTexture = m_firstTexture;
        m_firstTexture = m_secondTexture;
        m_secondTexture = tempTexture;
    }

    private void Slide(float current)
    {
        Rect rect = new Rect(m_firstTexture.pixelInset);
        rect.x = current;
        m_firstTexture.pixelInset = rect;

        // The second texture trails the first by one screen width. With a width of 1024, the first
        // moves from -512 to 512 and the second from -1536 to -512, ending where the first began.
        rect.x -= Screen.width;
        m_secondTexture.pixelInset = rect;
    }
	#endregion
}
