/*
 * Makes an answer tile clickable. Start registers the click handler, looks up the object named
 * Panel when no panel reference is set, and turns off the tile's button scale effect.
 */
using UnityEngine;

public class AnswerTileScript : MonoBehaviour
{
    public bool bIsUsed;
    public bool bIsFreezed;
    public Transform panelManager;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(transform.gameObject).onClick += answerTileOnTouch;
        if (panelManager == null)
        {
            panelManager = GameObject.Find("Panel").transform;
        }

        transform.gameObject.GetComponent<UIButtonScale>().enabled = false;
    }

    void Update()
    {

    }

    public void answerTileOnTouch(GameObject go)
    {
        print("answerTileOnTouch --> " + go.name);
        // Only a tile that is used and not frozen reports its click to the panel.
        if (bIsFreezed == false && bIsUsed == true)
        {
            panelManager.SendMessage("updateQuestionTileStat", go);
        }
    }
}
