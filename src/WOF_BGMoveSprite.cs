/*
 * Slides the pieces of a level background off screen and puts them back. Start stores each piece's
 * local position, ActionOutOnElement re-reads those positions and tweens the pieces outward, and a
 * delayed setInActiveMOde call hides them when the tween ends. ActionInOnElement cancels that
 * pending hide, snaps every piece back to its stored position with zero-length tweens, and shows
 * them all again. Separately, Update moves this object itself whenever isMove is set, and can
 * destroy it afterwards. Each moving piece needs a TweenPosition component, and the frame
 * container needs a TweenScale, because GetComponent is used without a null check.
 */
using UnityEngine;

public class WOF_BGMoveSprite : MonoBehaviour
{
    public GameObject m_Clothe;
    public GameObject m_Color_Bg;
    public GameObject m_FlooTile;
    public GameObject m_FrameContainer;
    public GameObject m_GuessWho;
    public GameObject m_LeftGoldenPost;
    public GameObject m_LeftPillar;
    public GameObject m_RightGoldenPost;
    public GameObject m_RightPillar;
    public GameObject m_ShowLevelNumber;

    /// <summary>
    /// Setting this to true starts one move in the next Update, which clears the flag again, so one
    /// set gives one move.
    /// </summary>
    public bool isMove = false;
    /// <summary>
    /// When true, the object is destroyed once the move started by isMove has finished.
    /// </summary>
    public bool isDestroy = false;
    public float duration = 0f;
    public float delay = 0f;

    /// <summary>
    /// Resting positions of the pieces. ActionInOnElement snaps the pieces back to these, so they
    /// must be captured before the pieces move.
    /// </summary>
    private Vector3 v3_Clothe = Vector3.one;
    private Vector3 v3_Color_Bg = Vector3.one;
    private Vector3 v3_FlooTile = Vector3.one;
    private Vector3 v3_FrameContainer = Vector3.one;
    private Vector3 v3_GuessWho = Vector3.one;
    private Vector3 v3_LeftGoldenPost = Vector3.one;
    private Vector3 v3_LeftPillar = Vector3.one;
    private Vector3 v3_RightGoldenPost = Vector3.one;
    private Vector3 v3_RightPillar = Vector3.one;
    private Vector3 v3_ShowLevelNumber = Vector3.one;

    /// <summary>
    /// Start and end points for this object's own move in Update.
    /// </summary>
    public Vector3 v3_From = Vector3.one;
    public Vector3 v3_To = Vector3.one;



    // Use this for initialization
    void Start()
    {
        // Captures the starting layout so that ActionInOnElement has positions to return to, even
        // if ActionOutOnElement never ran.
        v3_Clothe = m_Clothe.transform.localPosition;
        v3_Color_Bg = m_Color_Bg.transform.localPosition;
        v3_FlooTile = m_FlooTile.transform.localPosition;
        v3_FrameContainer = m_FrameContainer.transform.localPosition;


        v3_GuessWho = m_GuessWho.transform.localPosition;
        v3_LeftGoldenPost = m_LeftGoldenPost.transform.localPosition;
        v3_LeftPillar = m_LeftPillar.transform.localPosition;
        v3_RightGoldenPost = m_RightGoldenPost.transform.localPosition;
        v3_RightPillar = m_RightPillar.transform.localPosition;
        v3_ShowLevelNumber = m_ShowLevelNumber.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        if (isMove)
        {
            isMove = false;

            // Reset before assigning the new values, so the tween starts over from v3_From instead
            // of carrying on from an earlier run.
            TweenPosition tp = this.gameObject.GetComponent<TweenPosition>();
            tp.Reset();
            tp.from = v3_From;
            tp.to = v3_To;
            tp.delay = delay;
            tp.duration = duration;
            tp.Play(true);

            if (isDestroy)
            {
                // Destroys the object 0.1 seconds after the delay plus the duration, so the tween
                // can reach its end point first. For example, a delay of 0.5 and a duration of 1
                // destroy it at 1.6 seconds.
                Destroy(this.gameObject, delay + duration + 0.1f);
                isMove = false;
            }
        }

    }//End Update

    //--------------------------------------------------
    //--------------------------------------------------
    private void MoveUpElement(float dly, float drt)
    {
        TweenPosition tp_clothe = m_Clothe.GetComponent<TweenPosition>();
        tp_clothe.Reset();
        tp_clothe.method = UITweener.Method.Linear;
        tp_clothe.style = UITweener.Style.Once;
        tp_clothe.from = v3_Clothe;
        // Moves up by a fifth of the screen height, added to the local y. On a 1280-pixel-high
        // screen that is 256 units.
        tp_clothe.to = new Vector3(v3_Clothe.x, v3_Clothe.y + Screen.height * 0.2f, v3_Clothe.z);
        tp_clothe.delay = dly;
        tp_clothe.duration = drt;
        tp_clothe.Play(true);

        TweenPosition tp_ShowLevelNumber = m_ShowLevelNumber.GetComponent<TweenPosition>();
        tp_ShowLevelNumber.Reset();
        tp_ShowLevelNumber.method = UITweener.Method.Linear;
        tp_ShowLevelNumber.style = UITweener.Style.Once;
        tp_ShowLevelNumber.from = v3_ShowLevelNumber;
        // The level number rises by the same amount and at the same time as the clothe piece, so
        // the two stay together.
        tp_ShowLevelNumber.to = new Vector3(v3_ShowLevelNumber.x, v3_ShowLevelNumber.y + Screen.height * 0.2f, v3_ShowLevelNumber.z);
        tp_ShowLevelNumber.delay = dly;
        tp_ShowLevelNumber.duration = drt;
        tp_ShowLevelNumber.Play(true);

    }//End MoveUpElement

    private void MoveDownElement(float dly, float drt)
    {
        TweenPosition tp_FlooTile = m_FlooTile.GetComponent<TweenPosition>();
        tp_FlooTile.Reset();
        tp_FlooTile.method = UITweener.Method.Linear;
        tp_FlooTile.style = UITweener.Style.Once;
        tp_FlooTile.from = v3_FlooTile;
        // The floor tile drops by a fifth of the screen height, the mirror of the upward move.
        tp_FlooTile.to = new Vector3(v3_FlooTile.x, v3_FlooTile.y - Screen.height * 0.2f, v3_FlooTile.z);
        tp_FlooTile.delay = dly;
        tp_FlooTile.duration = drt;
        tp_FlooTile.Play(true);

    }//End MoveDownElement

    private void MoveLefElement(float dly, float drt)
    {
        TweenPosition tp_LeftPillar = m_LeftPillar.GetComponent<TweenPosition>();
        tp_LeftPillar.Reset();
        tp_LeftPillar.method = UITweener.Method.Linear;
        tp_LeftPillar.style = UITweener.Style.Once;
        tp_LeftPillar.from = v3_LeftPillar;
        // Moves left by a fifth of the screen width. On a 960-pixel-wide screen, x falls by 192.
        tp_LeftPillar.to = new Vector3(v3_LeftPillar.x - Screen.width * 0.2f, v3_LeftPillar.y, v3_LeftPillar.z);
        tp_LeftPillar.delay = dly;
        tp_LeftPillar.duration = drt;
        tp_LeftPillar.Play(true);


    }//End MoveLefElement

    private void MoveRightElement(float dly, float drt)
    {
        TweenPosition tp_RightPillar = m_RightPillar.GetComponent<TweenPosition>();
        tp_RightPillar.Reset();
        tp_RightPillar.method = UITweener.Method.Linear;
        tp_RightPillar.style = UITweener.Style.Once;
        tp_RightPillar.from = v3_RightPillar;
        // Mirrors the left pillar, moving right by the same fifth of the screen width.
        tp_RightPillar.to = new Vector3(v3_RightPillar.x + Screen.width * 0.2f, v3_RightPillar.y, v3_RightPillar.z);
        tp_RightPillar.delay = dly;
        tp_RightPillar.duration = drt;
        tp_RightPillar.Play(true);
    }//End MoveRightElement

    private void ScaleFrameContainerElement(float dly, float drt)
    {
        TweenScale tp_FrameContainer = m_FrameContainer.GetComponent<TweenScale>();
        tp_FrameContainer.Reset();
        tp_FrameContainer.method = UITweener.Method.Linear;
        tp_FrameContainer.style = UITweener.Style.Once;
        // Both ends are unit scale, so the frame container keeps a scale of 1 for the whole tween.
        tp_FrameContainer.from = new Vector3(1f, 1f, 1f);
        tp_FrameContainer.to = new Vector3(1f, 1f, 1f);
        tp_FrameContainer.delay = dly;
        tp_FrameContainer.duration = drt;
        tp_FrameContainer.Play(true);
    }//End ScaleFrameContainerElement
    //---------------------------------------------------------------------------

    public void ActionOutOnElement(float dly, float drt)
    {
        // Positions are read again at call time rather than taken from Start. A later
        // ActionInOnElement then returns each piece to where it stood just before this slide-out.
        v3_Clothe = m_Clothe.transform.localPosition;
        v3_Color_Bg = m_Color_Bg.transform.localPosition;
        v3_FlooTile = m_FlooTile.transform.localPosition;
        v3_FrameContainer = m_FrameContainer.transform.localPosition;


        v3_GuessWho = m_GuessWho.transform.localPosition;
        v3_LeftGoldenPost = m_LeftGoldenPost.transform.localPosition;
        v3_LeftPillar = m_LeftPillar.transform.localPosition;
        v3_RightGoldenPost = m_RightGoldenPost.transform.localPosition;
        v3_RightPillar = m_RightPillar.transform.localPosition;
        v3_ShowLevelNumber = m_ShowLevelNumber.transform.localPosition;

        MoveUpElement(dly, drt);
        MoveDownElement(dly, drt);
        MoveLefElement(dly, drt);
        MoveRightElement(dly, drt);
        ScaleFrameContainerElement(dly, drt);

        // Hides the pieces only once the tweens have had time to finish, that is dly plus drt
        // seconds after this call.
        Invoke("setInActiveMOde", dly + drt);

        // These three pieces have no slide tween, so they are hidden at once instead of after the
        // delay.
        m_GuessWho.SetActive(false);
        m_LeftGoldenPost.SetActive(false);
        m_RightGoldenPost.SetActive(false); 
    }//End ActionOutOnElement

    private void setInActiveMOde()
    {
        // Clears any other pending call to this method, so later repeats cannot hide the pieces
        // again.
        CancelInvoke("setInActiveMOde");

        // The colour background never moves; it is simply hidden here together with the pieces
        // that slid away.
        m_Color_Bg.SetActive(false);
        m_Clothe.SetActive(false);
        m_ShowLevelNumber.SetActive(false);

        m_LeftGoldenPost.SetActive(false);
        m_RightGoldenPost.SetActive(false);
        m_FlooTile.SetActive(false);
        m_LeftPillar.SetActive(false);
        m_RightPillar.SetActive(false);
        m_FrameContainer.SetActive(false);

    }//End setInActiveMOde


    public void ActionInOnElement()
    {
        // A slide-out still running must not hide the pieces once they are back.
        CancelInvoke("setInActiveMOde");

        // Each piece gets a zero-length tween from its stored position to the same position. This
        // resets the tween component and puts the piece straight back at its resting point.
        TweenPosition tp_clothe = m_Clothe.GetComponent<TweenPosition>();
        tp_clothe.Reset();
        tp_clothe.method = UITweener.Method.Linear;
        tp_clothe.style = UITweener.Style.Once;
        tp_clothe.from = v3_Clothe;
        tp_clothe.to = v3_Clothe;
        tp_clothe.delay = 0f;
        tp_clothe.duration = 0f;
        tp_clothe.Play(true);

        TweenPosition tp_ShowLevelNumber = m_ShowLevelNumber.GetComponent<TweenPosition>();
        tp_ShowLevelNumber.Reset();
        tp_ShowLevelNumber.method = UITweener.Method.Linear;
        tp_ShowLevelNumber.style = UITweener.Style.Once;
        tp_ShowLevelNumber.from = v3_ShowLevelNumber;
        tp_ShowLevelNumber.to = v3_ShowLevelNumber;
        tp_ShowLevelNumber.delay = 0f;
        tp_ShowLevelNumber.duration = 0f;
        tp_ShowLevelNumber.Play(true);

        TweenPosition tp_LeftGoldenPost = m_LeftGoldenPost.GetComponent<TweenPosition>();
        tp_LeftGoldenPost.Reset();
        tp_LeftGoldenPost.method = UITweener.Method.Linear;
        tp_LeftGoldenPost.style = UITweener.Style.Once;
        tp_LeftGoldenPost.from = v3_LeftGoldenPost;
        tp_LeftGoldenPost.to = v3_LeftGoldenPost;
        tp_LeftGoldenPost.delay = 0f;
        tp_LeftGoldenPost.duration = 0f;
        tp_LeftGoldenPost.Play(true);

        TweenPosition tp_RightGoldenPost = m_RightGoldenPost.GetComponent<TweenPosition>();
        tp_RightGoldenPost.Reset();
        tp_RightGoldenPost.method = UITweener.Method.Linear;
        tp_RightGoldenPost.style = UITweener.Style.Once;
        tp_RightGoldenPost.from = v3_RightGoldenPost;
        tp_RightGoldenPost.to = v3_RightGoldenPost;
        tp_RightGoldenPost.delay = 0f;
        tp_RightGoldenPost.duration = 0f;
        tp_RightGoldenPost.Play(true);

        TweenPosition tp_FlooTile = m_FlooTile.GetComponent<TweenPosition>();
        tp_FlooTile.Reset();
        tp_FlooTile.method = UITweener.Method.Linear;
        tp_FlooTile.style = UITweener.Style.Once;
        tp_FlooTile.from = v3_FlooTile;
        tp_FlooTile.to = v3_FlooTile;
        tp_FlooTile.delay = 0f;
        tp_FlooTile.duration = 0f;
        tp_FlooTile.Play(true);

        TweenPosition tp_LeftPillar = m_LeftPillar.GetComponent<TweenPosition>();
        tp_LeftPillar.Reset();
        tp_LeftPillar.method = UITweener.Method.Linear;
        tp_LeftPillar.style = UITweener.Style.Once;
        tp_LeftPillar.from = v3_LeftPillar;
        tp_LeftPillar.to = v3_LeftPillar;
        tp_LeftPillar.delay = 0f;
        tp_LeftPillar.duration = 0f;
        tp_LeftPillar.Play(true);

        TweenPosition tp_RightPillar = m_RightPillar.GetComponent<TweenPosition>();
        tp_RightPillar.Reset();
        tp_RightPillar.method = UITweener.Method.Linear;
        tp_RightPillar.style = UITweener.Style.Once;
        tp_RightPillar.from = v3_RightPillar;
        tp_RightPillar.to = v3_RightPillar;
        tp_RightPillar.delay = 0f;
        tp_RightPillar.duration = 0f;
        tp_RightPillar.Play(true);


        TweenScale tp_FrameContainer = m_FrameContainer.GetComponent<TweenScale>();
        tp_FrameContainer.Reset();
        tp_FrameContainer.method = UITweener.Method.Linear;
        tp_FrameContainer.style = UITweener.Style.Once;
        // The frame container goes back to unit scale, the same value the slide-out used.
        tp_FrameContainer.from = new Vector3(1f, 1f, 1f);
        tp_FrameContainer.to = new Vector3(1f, 1f, 1f);
        tp_FrameContainer.delay = 0f;
        tp_FrameContainer.duration = 0f;
        tp_FrameContainer.Play(true);


        // Every piece is shown again, including the three that ActionOutOnElement hid at once.
        m_Clothe.SetActive(true);
        m_Color_Bg.SetActive(true);
        m_FlooTile.SetActive(true);
        m_FrameContainer.SetActive(true);

        m_GuessWho.SetActive(true);
        m_LeftGoldenPost.SetActive(true);
        m_LeftPillar.SetActive(true);
        m_RightGoldenPost.SetActive(true);
        m_RightPillar.SetActive(true);
        m_ShowLevelNumber.SetActive(true);

    }//End ActionInOnElement
}
