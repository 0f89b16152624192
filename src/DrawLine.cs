using System.Collections.Generic;
using UnityEngine;

public class DrawLine : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.lineRender = this.GetComponent<LineRenderer>();

    }

    List<Vector3> posList = new List<Vector3>();

    LineRenderer lineRender;

    // Update is called once per frame
    void LateUpdate()
    {
        var size = posList.Count;
        // Line points are copied each frame after Update, so list changes show on the same frame.
        this.lineRender.positionCount = size;
        for (var i = 0; i < size; i++)
        {
            lineRender.SetPosition(i, posList[i]);
        }
    }
}
