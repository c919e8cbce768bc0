/*
 * Deactivates a GameObject after a delay and then runs a one-shot callback. Active adds or reuses
 * the component, clamps the delay, schedules Inactive through Invoke and then stores the callback.
 * OnEnable schedules the run again whenever the object is enabled with a positive delay, and
 * OnDisable cancels it. Break runs it at once.
 */
using System;
using UnityEngine;

public class InactiveTimer : MonoBehaviour
{
    public System.Action    onEvent;
    public float            seconds;

    public InactiveTimer()
    { }

    public void OnEnable()
    {
        // A zero delay, which is the default, schedules nothing.
        if(0.0f < this.seconds)
        {
            Invoke("Inactive", this.seconds);
        }
    }

    public void OnDisable()
    {
        InvokingCancel();
    }

    public void Inactive()
    {
        // Deactivating an active object calls OnDisable, which cancels any run still pending.
        this.gameObject.SetActive(false);

        if(null != this.onEvent)
        {
            System.Action action = this.onEvent;
            // The callback is cleared before it runs, so it fires once, and a callback that calls
            // Active again keeps its new callback.
            this.onEvent = null;
            action.Invoke();
        }
    }

    public void InvokingCancel()
    {
        CancelInvoke("Inactive");
    }

    public static bool Active(GameObject go, float fTime, System.Action onEvent = null, bool cancelforce = true)
    {
        InactiveTimer script = go.GetComponent<InactiveTimer>();
        if (null == script)
        {
            script = go.AddComponent<InactiveTimer>();
        }

        if (null == script)
        {
            Debug.LogError("[InactiveTimer] component add failed!!");
            return false;
        }

        if (cancelforce)
        {
            // When cancelforce is false, an earlier pending run stays scheduled alongside the new
            // one.
            script.InvokingCancel();
        }


        // A zero or negative time becomes 0.001, so the positive check in OnEnable passes.
        script.seconds = Mathf.Max(0.001f, fTime);
        script.OnEnable();

        // The callback can be set after scheduling because Invoke runs on a later frame.
        script.onEvent = onEvent;
        return true;
    }

    public static bool Break(GameObject go)
    {
        InactiveTimer script = go.GetComponent<InactiveTimer>();
        if (null == script)
        { 
            return false;
        }

        script.Inactive();
        return true;
    }

    public static void SetTime(GameObject go, float fTime)
    {
        InactiveTimer script = go.GetComponent<InactiveTimer>();
        if (null == script)
        {
            script = go.AddComponent<InactiveTimer>();
        }

        if (null == script)
        {
            Debug.LogError("[InactiveTimer] component add failed!!");
            return;
        }

        // The delay is only stored and takes effect on the next OnEnable.
        script.seconds = Mathf.Max(0.001f, fTime);
    }
}
