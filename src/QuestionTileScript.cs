using UnityEngine;

public class QuestionTileScript : MonoBehaviour
{
    public Transform panelManager;          // receives the tile click event
    public bool isEnable = true;

    // Use this for initialization
    void Start()
    {
        UIEventListener.Get(transform.gameObject).onClick += questionTileOnTouch;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void questionTileOnTouch(GameObject go)
    {
        // The method name must exist on a panelManager component; go is this tile's GameObject.
        panelManager.SendMessage("updateAnswerTileStat", go);
    }
}
