/*
 * When the aspect ratio reported by Renmera_script is "200" or "12", looks up the four corner
 * background pieces of four separate backgrounds and gives each piece a scale. The common,
 * welcome-message and splash-event sets are searched from the scene root, while one set is
 * searched under this object's own children. Corners sharing a position get the same scale vector,
 * so all four backgrounds are adjusted identically. For any other ratio nothing is looked up or
 * changed.
 */
using UnityEngine;

public class BackgroundAdjustment : MonoBehaviour
{
    /// <summary>
    /// Corner transforms are only assigned inside the aspect-ratio branch and are not used
    /// afterwards.
    /// </summary>
    Transform _myTransform;
    Transform _trTopLeft;
    Transform _trTopRight;
    Transform _trBottomLeft;
    Transform _trBottomRight;

    Transform _trWelcomeTopLeft;
    Transform _trWelcomeTopRight;
    Transform _trWelcomeBottomLeft;
    Transform _trWelcomeBottomRight;

    Transform _trLoadingTopLeft;
    Transform _trLoadingTopRight;
    Transform _trLoadingBottomLeft;
    Transform _trLoadingBottomRight;

    Transform _trLoadingEventsTopLeft;
    Transform _trLoadingEventsTopRight;
    Transform _trLoadingEventsBottomLeft;
    Transform _trLoadingEventsBottomRight;


    /// <summary>
    /// Despite their names these are applied as localScale: a negative x mirrors the left pieces, a
    /// negative y mirrors the bottom ones, and the 1.2 magnitude stretches each piece vertically by
    /// 20 percent.
    /// </summary>
    readonly Vector3 _v3PositionTopLeft = new Vector3(-1f, 1.2f, 1f);
    readonly Vector3 _v3PositionTopRight = new Vector3(1f, 1.2f, 1f);
    readonly Vector3 _v3PositionBottomLeft = new Vector3(-1f, -1.2f, 1f);
    readonly Vector3 _v3PositionBottomRight = new Vector3(1f, -1.2f, 1f);

    void Awake()
    {
        if (Renmera_script.GetAspectRatio() == "200" || Renmera_script.GetAspectRatio() == "12")
        {
            _myTransform = this.transform;
            // A leading slash makes Transform.Find search from the hierarchy root instead of under
            // this transform.
            _trTopLeft = _myTransform.Find("/CanvasBackground/CommonBG/BackgroundTopLeft");
            _trTopRight = _myTransform.Find("/CanvasBackground/CommonBG/BackgroundTopRight");
            _trBottomLeft = _myTransform.Find("/CanvasBackground/CommonBG/BackgroundBottomLeft");
            _trBottomRight = _myTransform.Find("/CanvasBackground/CommonBG/BackgroundBottomRight");

            _trWelcomeTopLeft = _myTransform.Find("/CanvasScreenWelcomeMessage/Background/BackgroundTopLeft");
            _trWelcomeTopRight = _myTransform.Find("/CanvasScreenWelcomeMessage/Background/BackgroundTopRight");
            _trWelcomeBottomLeft = _myTransform.Find("/CanvasScreenWelcomeMessage/Background/BackgroundBottomLeft");
            _trWelcomeBottomRight = _myTransform.Find("/CanvasScreenWelcomeMessage/Background/BackgroundBottomRight");

            // No leading slash, so these paths are resolved under this object's children; this
            // component must sit on an object with a BackGround_EVENT child.
            _trLoadingTopLeft = _myTransform.Find("BackGround_EVENT/BackgroundTopLeft");
            _trLoadingTopRight = _myTransform.Find("BackGround_EVENT/BackgroundTopRight");
            _trLoadingBottomLeft = _myTransform.Find("BackGround_EVENT/BackgroundBottomLeft");
            _trLoadingBottomRight = _myTransform.Find("BackGround_EVENT/BackgroundBottomRight");

            _trLoadingEventsTopLeft = _myTransform.Find("/CanvasScreenSceneSplash/BackGround_EVENT/BackgroundTopLeft");
            _trLoadingEventsTopRight = _myTransform.Find("/CanvasScreenSceneSplash/BackGround_EVENT/BackgroundTopRight");
            _trLoadingEventsBottomLeft = _myTransform.Find("/CanvasScreenSceneSplash/BackGround_EVENT/BackgroundBottomLeft");
            _trLoadingEventsBottomRight = _myTransform.Find("/CanvasScreenSceneSplash/BackGround_EVENT/BackgroundBottomRight");



            // Every Find above must have succeeded; a missing object leaves its field null and the
            // assignment throws.
            _trTopLeft.localScale = _v3PositionTopLeft;
            _trWelcomeTopLeft.localScale = _v3PositionTopLeft;
            _trLoadingTopLeft.localScale = _v3PositionTopLeft;
            _trLoadingEventsTopLeft.localScale = _v3PositionTopLeft;

            _trTopRight.localScale = _v3PositionTopRight;
            _trWelcomeTopRight.localScale = _v3PositionTopRight;
            _trLoadingTopRight.localScale = _v3PositionTopRight;
            _trLoadingEventsTopRight.localScale = _v3PositionTopRight;

            _trBottomLeft.localScale = _v3PositionBottomLeft;
            _trWelcomeBottomLeft.localScale = _v3PositionBottomLeft;
            _trLoadingBottomLeft.localScale = _v3PositionBottomLeft;
            _trLoadingEventsBottomLeft.localScale = _v3PositionBottomLeft;

            _trBottomRight.localScale = _v3PositionBottomRight;
            _trWelcomeBottomRight.localScale = _v3PositionBottomRight;
            _trLoadingBottomRight.localScale = _v3PositionBottomRight;
            _trLoadingEventsBottomRight.localScale = _v3PositionBottomRight;
        }
    }
}
