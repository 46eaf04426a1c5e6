/*
 * Turns pointer events on a UI object into inspector-assignable UnityEvents and, while the pointer
 * is held, repeats OnPress every OnPressInterval seconds from Update.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ButtonExtend : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler, IPointerEnterHandler
{

    public UnityEvent OnDown = new UnityEvent();
    public UnityEvent OnPress = new UnityEvent();
    public UnityEvent OnUp = new UnityEvent();
    public UnityEvent OnEnter = new UnityEvent();
    public UnityEvent OnExit = new UnityEvent();

    public float OnPressInterval = 0;

    private float elapsedTime = 0;
    private bool isPointerDown = false;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isPointerDown)
        {
            if (elapsedTime >= OnPressInterval)
            {
                elapsedTime = 0;
                OnPress.Invoke();
            }
            // Counts the frame's time, so the interval is measured in real seconds.
            elapsedTime += Time.deltaTime;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        isPointerDown = true;
        // Starting the timer at the interval makes the first Update fire OnPress at once; with an
        // interval of 0.5 it then fires again after half a second of held time, and with 0 on
        // every frame.
        elapsedTime = OnPressInterval;
        this.OnDown.Invoke();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        isPointerDown = false;
        this.OnUp.Invoke();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Leaving the object stops the repeat as a release does, but OnUp is not raised.
        isPointerDown = false;
        this.OnExit.Invoke();
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        this.OnEnter.Invoke();
    }
}
