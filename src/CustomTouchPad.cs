/*
 * Turns drags on the right part of the screen, and the I, J, K and L keys, into yaw and pitch
 * angles. It clamps the angles, applies them as one rotation to tempTransform, and copies that
 * transform's yaw onto xRotateObject and its pitch onto yRotateObject. Input is read only while
 * isTouch is true, which UI code sets through TouchStart. The tracked finger is identified by its
 * index in Input.touches, and rotationXtemp and yRotationTemp carry last frame's angles so each
 * drag adds to them.
 */
using UnityEngine;

public class CustomTouchPad : MonoBehaviour {
	
	[Header("----Horizontal----")]
	public Transform xRotateObject;
	[Range(0f,10f)]
	public float xSensitivity=1f;
	[Range(-360f,0f)]
	public float xMinimum=-360f;
	[Range(0f,360f)]
	public float xMaximum=360f;
	/// <summary>
	/// Yaw in degrees about the up axis. It resets to 0 at a full turn either way, then is clamped
	/// to xMinimum..xMaximum.
	/// </summary>
	public float xRotation=0f;
	private float rotationXtemp=0f;
	
	[Header("----Vertical----")]
	public Transform yRotateObject;
	[Range(0f,10f)]
	public float ySensitivity=1f;
	[Range(-360f,0f)]
	public float yMinimum=-60f;
	[Range(0f,360f)]
	public float yMaximum=60f;
	public float yRotation=0f;
	private float yRotationTemp=0f;
	
	[Header("----Common----")]
	public Transform tempTransform;
	
	private Vector2 controllerPositionTemp;
	private Vector2 controllerPositionNext;
	private int width;
	private Quaternion originalRotation;
	/// <summary>
	/// Sign applied to vertical drag; -1 inverts pitch.
	/// </summary>
	public int dir = 1;
	/// <summary>
	/// Extra pitch set by Stun. Each frame it loses 1/20 of what remains, so 10 becomes 9.5 and
	/// then 9.025.
	/// </summary>
	private float stunY;
	
	[HideInInspector]
	public float editorTestingSpeed = 3f;
	public bool isTouch;

    public void TouchStart(bool isTrue)
    {
        isTouch = isTrue;
    }


    /// <summary>
    /// Both axes take the stored MouseSensitivity. An unset key reads as 0, which makes drags
    /// rotate nothing.
    /// </summary>
    public void UpdateSensitivity()
	{
        float myNumber = PlayerPrefs.GetFloat("MouseSensitivity");
        xSensitivity = myNumber;
        ySensitivity = myNumber;
    }

    /// <summary>
    /// -1 means no touch is being tracked.
    /// </summary>
    private int index = -1;
	
	void Awake()
	{
    }
	
	// Use this for initialization
	void Start () 
	{



        UpdateSensitivity();
        // Freezing physics rotation stops the rigidbody from fighting the rotation set here.
        if(GetComponent<Rigidbody>()){
			GetComponent<Rigidbody>().freezeRotation=true;
		}
		// Captured once; every later rotation is applied relative to it.
		originalRotation=transform.localRotation;
	}
	
	// Update is called once per frame
	void Update () 
	{
        if (Input.touchCount <= 0)
            index = -1;

        // Overrides ySensitivity every frame, so only xSensitivity has any effect.
        ySensitivity = xSensitivity;
        stunY += (0 - stunY) / 20;
        if (!isTouch)
            return;
		
		// Only one key acts per frame because of the else-if chain. Each step is sensitivity ×
		// deltaTime × editorTestingSpeed, for example 1 × 0.02 × 3 = 0.06 degrees.
		if(Input.GetKey(KeyCode.I) && yRotation < yMaximum)
		{
			yRotation += ySensitivity * Time.deltaTime * editorTestingSpeed;
		}
		
		else if(Input.GetKey(KeyCode.K)&& yRotation > yMinimum)
		{
			yRotation -= ySensitivity * Time.deltaTime * editorTestingSpeed;
		}
		
		else if(Input.GetKey(KeyCode.J)&& xRotation > xMinimum)
		{
			xRotation -= xSensitivity * Time.deltaTime * editorTestingSpeed;
		}
		
		else if(Input.GetKey(KeyCode.L)&& xRotation< xMaximum)
		{
			xRotation += xSensitivity * Time.deltaTime * editorTestingSpeed;
		}
		if (isTouch)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch cTouch = Input.touches[i];

                // Screen.width / 2 is integer division. At 1920 px wide the threshold is 960 − 800
                // = 160, so touches with x of 160 or more count.
                if (cTouch.position.x >= Screen.width / 2 - Screen.width / 2.4f)
                {
                    if (cTouch.phase == TouchPhase.Began)
                    {
                        // Y is flipped so that it grows downward.
                        controllerPositionNext = new Vector2(cTouch.position.x, Screen.height - cTouch.position.y);
                        controllerPositionTemp = controllerPositionNext;
                        index = i;
                    }
                    else if (index == i)
                    {
                        controllerPositionNext = new Vector2(cTouch.position.x, Screen.height - cTouch.position.y);
                        Vector2 differance = (controllerPositionNext - controllerPositionTemp);
                        // Each angle is last frame's angle plus the finger's offset from a
                        // smoothed anchor × sensitivity × deltaTime. The anchor then moves 30%
                        // toward the finger, so a still finger keeps rotating until the anchor
                        // catches up. For example, a 100 px offset at sensitivity 1.5 and 0.02 s
                        // adds 3 degrees, and the next frame's offset is 70 px.
                        xRotation = rotationXtemp + differance.x * xSensitivity * Time.deltaTime;
                        yRotation = yRotationTemp + dir * differance.y * ySensitivity * Time.deltaTime;
                        controllerPositionTemp = Vector2.Lerp(controllerPositionTemp, controllerPositionNext, 0.3f);

                        // When the tracked finger lifts, the remaining finger is picked up at its
                        // current position, so the view does not jump.
                        if (cTouch.phase == TouchPhase.Ended)
                        {
                            if (Input.touchCount == 2 && index == 0)
                            {
                                controllerPositionNext = new Vector2(Input.touches[1].position.x, Screen.height - Input.touches[1].position.y);
                                controllerPositionTemp = controllerPositionNext;
                                index = 0;
                                return;
                            }
                            if (Input.touchCount == 1)
                            {
                                controllerPositionNext = new Vector2(Input.touches[0].position.x, Screen.height - Input.touches[0].position.y);
                                controllerPositionTemp = controllerPositionNext;
                                index = 0;
                                return;
                            }
                        }
                        // Only the tracked touch is processed each frame.
                        break;
                    }
                }
                }
            // A single remaining touch becomes the tracked one, starting from where it is now.
            if (Input.touchCount == 1 && index != 0)
            {
                controllerPositionNext = new Vector2(Input.touches[0].position.x, Screen.height - Input.touches[0].position.y);
                controllerPositionTemp = controllerPositionNext;
                index = 0;
            }
        }
        // The base angle is reset too; otherwise the next drag frame would add to the pre-wrap
        // angle.
        if (xRotation >= 360) {
			xRotation = 0;
			rotationXtemp =0;
		}
		if (xRotation <= -360) {
			xRotation = 0;
			rotationXtemp =0;
		}
		
		xRotation = ClampAngle (xRotation, xMinimum, xMaximum);
		yRotation = ClampAngle (yRotation, yMinimum, yMaximum);
		
		Quaternion xQuaternion = Quaternion.AngleAxis (xRotation, Vector3.up);
		Quaternion yQuaternion = Quaternion.AngleAxis (yRotation + stunY, Vector3.left);
		
		if(tempTransform!=null)
		{
			// stunY is added only to pitch, on top of the original rotation.
			tempTransform.localRotation = originalRotation * xQuaternion * yQuaternion;
			if(xRotateObject != null)
			{
				xRotateObject.localEulerAngles = new Vector3(0 , tempTransform.localEulerAngles.y ,0);
			}
			
			if(yRotateObject != null)
			{
				yRotateObject.localEulerAngles = new Vector3(tempTransform.localEulerAngles.x , 0 , 0);
			}
		}
		else
		{
			// Until tempTransform is set, the first frame falls back to this transform, and the
			// rotation applies from the next frame.
			tempTransform=transform;
		}
		// Stored so that the next frame's drag and key steps add to these angles.
		rotationXtemp = xRotation;
		yRotationTemp = yRotation;
	}
	
	/// <summary>
	/// Sets a pitch offset that Update decays back toward zero.
	/// </summary>
	void Stun(float val)
	{
		stunY = val;
	}
	
	/// <summary>
	/// Wraps a single time by 360 and then clamps. For example, −370 becomes −10, which is already
	/// inside −60..60.
	/// </summary>
	static float ClampAngle (float angle, float min, float max) 
	{
		if (angle < -360f)
			angle += 360f;
		if (angle > 360f)
			angle -= 360f;
		
		return Mathf.Clamp(angle, min, max);
	}
}
