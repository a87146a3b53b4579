using UnityEngine;
using System.IO;

/// <summary>
/// Turns the model and moves the camera from touches, and saves or restores that view. AppRoot
/// makes it with new and calls Update once a frame. One finger turns the root about its own
/// position; two fingers zoom (their distance) and pan (their midpoint).
/// </summary>
public class TransformObject
{
    // Degrees the model turns for each pixel a finger moves.
    const float cRotateSpeed = 0.3f;
    // World units the camera moves for each pixel of pinch or pan.
    const float cZoomSpeed = 0.01f;
    const float cPanSpeed = 0.005f;

    Transform mRoot;
    Quaternion mStartRotation;
    Vector3 mStartCamera;

    /// <summary>
    /// Sets the object that touches turn and keeps its rotation and the main camera's position as
    /// the start view that ResetAll goes back to.
    /// </summary>
    public void SetTransformRotateAround(Transform root)
    {
        mRoot = root;
        mStartRotation = root.rotation;
        mStartCamera = Camera.main.transform.position;
    }

    public void Update()
    {
        if (Input.touchCount == 1)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                // Sideways movement turns about the world's up axis, up-and-down movement about the
                // right axis, so the front of the model follows the finger.
                Quaternion turn = Quaternion.AngleAxis(-touch.deltaPosition.x * cRotateSpeed, Vector3.up) *
                                  Quaternion.AngleAxis(touch.deltaPosition.y * cRotateSpeed, Vector3.right);
                mRoot.rotation = turn * mRoot.rotation;
            }
        }
        else if (Input.touchCount == 2)
        {
            Touch touch0 = Input.GetTouch(0);
            Touch touch1 = Input.GetTouch(1);
            if (touch0.phase == TouchPhase.Moved || touch1.phase == TouchPhase.Moved)
            {
                // Fingers moving apart bring the camera nearer; the midpoint moving drags the model
                // with it, so the camera moves the other way.
                float prevDist = ((touch0.position - touch0.deltaPosition) - (touch1.position - touch1.deltaPosition)).magnitude;
                float pinch = (touch0.position - touch1.position).magnitude - prevDist;
                Vector2 pan = (touch0.deltaPosition + touch1.deltaPosition) * 0.5f;
                Transform cam = Camera.main.transform;
                cam.position = cam.position + new Vector3(-pan.x * cPanSpeed, -pan.y * cPanSpeed, pinch * cZoomSpeed);
            }
        }
    }

    /// <summary>
    /// Back to the start view.
    /// </summary>
    public void ResetAll()
    {
        mRoot.rotation = mStartRotation;
        Camera.main.transform.position = mStartCamera;
    }

    /// <summary>
    /// Centres the camera on the point in x and y; its distance is kept.
    /// </summary>
    public void SetCamera(Vector3 centre)
    {
        Transform cam = Camera.main.transform;
        cam.position = new Vector3(centre.x, centre.y, cam.position.z);
    }

    public void SetQuizCamera(Vector3 pos)
    {
        Camera.main.transform.position = pos;
    }

    public void SetRotation(double pitch, double yaw, double roll)
    {
        mRoot.eulerAngles = new Vector3((float)pitch, (float)yaw, (float)roll);
    }

    public void SetCameraPosition(double x, double y, double z, int sceneID)
    {
        Camera.main.transform.position = new Vector3((float)x, (float)y, (float)z);
    }

    /// <summary>
    /// Writes the view block that the preset view files and the save slots start with:
    /// SCENE_SETTING, the root's three euler angles, the camera's three coordinates and END, one a
    /// line.
    /// </summary>
    public void SaveTransform(StreamWriter sw)
    {
        Vector3 angles = mRoot.eulerAngles;
        Vector3 cam = Camera.main.transform.position;
        sw.WriteLine("SCENE_SETTING");
        sw.WriteLine(angles.x);
        sw.WriteLine(angles.y);
        sw.WriteLine(angles.z);
        sw.WriteLine(cam.x);
        sw.WriteLine(cam.y);
        sw.WriteLine(cam.z);
        sw.WriteLine("END");
    }

    /// <summary>
    /// Reads the block that SaveTransform writes, from the line after SCENE_SETTING up to and
    /// including END, and applies it.
    /// </summary>
    public void LoadTransform(StreamReader sr)
    {
        double pitch = double.Parse(sr.ReadLine());
        double yaw = double.Parse(sr.ReadLine());
        double roll = double.Parse(sr.ReadLine());
        SetRotation(pitch, yaw, roll);

        double x = double.Parse(sr.ReadLine());
        double y = double.Parse(sr.ReadLine());
        double z = double.Parse(sr.ReadLine());
        SetCameraPosition(x, y, z, -1);

        // END
        sr.ReadLine();
    }
}
