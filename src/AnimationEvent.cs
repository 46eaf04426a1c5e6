using UnityEngine;

public class AnimationEvent : MonoBehaviour
{

    /// <summary>
    /// The sigh objects that the animation events show.
    /// </summary>
    public GameObject SighLeft;
    public GameObject SighRight;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void PlaySighLeft()
    {
        SighLeft.SetActive(true);
    }

    public void PlaySighRight()
    {
        SighRight.SetActive(true);
    }
}
