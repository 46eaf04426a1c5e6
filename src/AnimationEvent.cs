using UnityEngine;

public class AnimationEvent : MonoBehaviour
{

    /// <summary>
    /// Both sigh objects are never touched here; the two public methods below have empty bodies.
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
    }

    public void PlaySighRight()
    {
    }
}
