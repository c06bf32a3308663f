/*
 * Zooms a RectTransform between scale 1 and scaleTo in FixedUpdate, following a state that
 * ChangeState and the ZoomOut button set. A finished zoom-in shows LevelTree and hides ZoomIn. A
 * zoom-out hides LevelTree first and brings ZoomIn back at the end. While the FixedScroll on
 * ScrollView reports scrolling, the scale stays where it is and ZoomIn is disabled.
 */
using UnityEngine;

public class ScaleHouse: MonoBehaviour
{
    public enum ScaleStatus
    {
        Idle,
        Increasing,
        Decreasing
    }

    public ScaleStatus scaleStatus;

    private RectTransform rct;

    /// <summary>
    /// This is the growth per second before timeMultiplier. At 0.44, going from 1 to 1.3 takes
    /// about 0.3 / 0.44 ≈ 0.7 s.
    /// </summary>
    private Vector3 scaleInc = new Vector3(1, 1);

    private float scaleTo = 1.3f;

    public UnityEngine.UI.Button ZoomIn, ZoomOut;

    public GameObject ScrollView;

    public GameObject LevelTree;

    public float timeMultiplier = 0.44f;

    void Start()
    {
        LevelTree.SetActive(false);

        scaleStatus = ScaleStatus.Idle;
        rct = GetComponent<RectTransform>();
    }

    /// <summary>
    /// Takes the state as a string so UI events can call it, and any other string changes nothing.
    /// </summary>
    public void ChangeState(string arg)
    {
        if(arg == "Idle")
        {
            scaleStatus = ScaleStatus.Idle;
        }
        
        // The listener that an earlier zoom-in added is removed first, so ZoomOut holds one.
        if(arg == "Increasing")
        {
            scaleStatus = ScaleStatus.Increasing;
            ZoomOut.gameObject.SetActive(true);

            ZoomOut.onClick.RemoveAllListeners();
            ZoomOut.onClick.AddListener(() =>
            {
                scaleStatus = ScaleStatus.Decreasing;
            });
        }

        if(arg == "Decreasing")
        {
            scaleStatus = ScaleStatus.Decreasing;
        }
    }

    void FixedUpdate()
    {
        // A scroll only pauses the zoom: the state is kept, and scaling goes on from the same
        // scale once scrolling stops.
        if(!ScrollView.GetComponent<FixedScroll>().isScrolling)
        {
            if(ZoomIn.enabled == false)
            {
                ZoomIn.enabled = true;
            }

            if (scaleStatus == ScaleStatus.Increasing)
            {
                // Only x is compared, and the last step's overshoot is clamped to exactly scaleTo.
                if (rct.localScale.x >= scaleTo)
                {
                    rct.localScale = new Vector3(scaleTo, scaleTo);

                    scaleStatus = ScaleStatus.Idle;
                    LevelTree.SetActive(true);
                    ZoomIn.gameObject.SetActive(false);
                }
                else
                {
                    // Inside FixedUpdate, Time.deltaTime returns the fixed step length.
                    rct.localScale += scaleInc * Time.deltaTime * timeMultiplier;
                }
            }

            if (scaleStatus == ScaleStatus.Decreasing)
            {
                if(LevelTree.activeSelf == true)
                {
                    LevelTree.SetActive(false);
                }

                if (rct.localScale.x <= 1)
                {
                    rct.localScale = new Vector3(1, 1);

                    scaleStatus = ScaleStatus.Idle;
                    ZoomIn.gameObject.SetActive(true);
                }
                else
                {
                    rct.localScale -= scaleInc * Time.deltaTime * timeMultiplier;
                }
            }
        }
        // This runs after the branch above, so ZoomIn stays disabled on every step of a scroll and
        // is enabled again on the first step after it.
        if(ScrollView.GetComponent<FixedScroll>().isScrolling)
        {
            ZoomIn.enabled = false;
        }
    }
}
