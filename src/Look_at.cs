/*
 * Turns this object every frame so its forward axis faces target.
 */
using System;

[Serializable]
public class Look_at : UnityEngine.MonoBehaviour
{
    public UnityEngine.Transform target;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        this.transform.LookAt(this.target);
    }
}
