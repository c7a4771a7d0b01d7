using UnityEngine;

/// <summary>
/// Camera controller: drags on the left half of the screen steer the view when gyro mode is off,
/// otherwise the gyroscope rotation rate turns it. Level setup sets position, light and aim speed.
/// </summary>
public class CamaraScripts : MonoBehaviour {
	
	public Transform Gamelight;

	public bool mbbyroScope;

	public bool mbpause;
	private float mfMouseX;
	private float mfMouseY;
	private float mfDistY;
	private float mfDistX;
	float fFixedAngleMaxX;//To Set the Clamp  
	float fFixedAngleMinX; 
	
	bool mbIsMouse;

	// mouse touch control for android testing

	bool mbMouseBegan;
	bool mbMouseEnd;
	private Vector3 mvTargetRotation;
	private Vector3 mvPrevTargetRotation;
	private Vector2 mvPrevMousePos;
	private Vector2 mvCurrentMousePos;

	//target rotation speed var 
	private float mfGunSensitivity; // increase speed of gun sensitivity

	//gyroscope variable

	private float StartAngle;

	Gyroscope _gyroScope;
	int Level;
	//variable for gyro scope
	int iTouchid;
	float GyroSensitivity;
	private float Xaxis;
	private float Yaxis;


	//------------------------

	// Use this for initialization
	void Start () {

		// Default aim speed, replaced in SetCamaraposition when GunNO is 1, 2 or 3. Any other
		// value keeps these defaults.
		mfGunSensitivity = 5f;

		mfDistX = 0;

		mfDistY = 0;

		GyroSensitivity = 0.1f;

		mbIsMouse = false;

		mbpause = false;

		iTouchid = -1;


	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mbpause == false)
		{
			if(mbbyroScope == false) 
			{    // without gyroscope
				TouchControl(); // phone

				mvTargetRotation = this.transform.eulerAngles;
				// Drag distance is already scaled by 10 in TouchControl, so this divide by 100
				// gives a net tenth of a degree per pixel. A 50 pixel drag adds 5 degrees.
				mvTargetRotation.y += (mfDistY / 100f);
				mvTargetRotation.x += (mfDistX / 100f);
				mvTargetRotation.z  = 0;

				// Euler x runs 0 to 360, so looking up shows as 330 to 360. Values between 180 and
				// 330 are pulled back to 330, which caps upward pitch at 30 degrees.
				if(mvTargetRotation.x > 180 && mvTargetRotation.x < 330)
				{
					mvTargetRotation.x = 330;
				}
				
				// The same limit for looking down: x is held at or below 30 degrees.
				if(mvTargetRotation.x < 180 && mvTargetRotation.x > 30 )
				{
					mvTargetRotation.x = 30;
				}

				// The camera only turns while a left-half touch is held. Once it ends, the random
				// target step runs instead.
				if(mbMouseBegan)
				{
					if(Input.mousePosition.x <= (Screen.width / 2))
					{
						// Blends the rotations, so a turn across 0/360 degrees takes the short way.
						// Because of the clamps above, x stays within 330..360 or 0..30.
						this.transform.rotation = Quaternion.Slerp(this.transform.rotation, Quaternion.Euler(mvTargetRotation), Time.deltaTime *mfGunSensitivity);
					}
				}
				else 
				{
					//random function

					this.gameObject.GetComponent<random>().RandomFunction();
				}

				
				mvPrevTargetRotation = mvTargetRotation;
			}
			else 
			{  // gyro scope
			  GyroScopeSetup();   
			}

		}
		
	    
	}



	/// <summary>
	/// Mouse version of TouchControl for editor testing. Update never calls it.
	/// </summary>
	void MouseControl()
	{

		if(Input.mousePosition.x < (Screen.width / 2))
		{

			// The top 200 pixels are left out so touches there can go to on-screen buttons.
			if(Input.mousePosition.y < Screen.height-200)
			{

				// mouse button clicked
				if(Input.GetMouseButtonDown(0))
				{
					
					mvPrevMousePos = Input.mousePosition;
					
					mbMouseBegan = true;
					
					mbMouseEnd = false;
				}
				
				//mouse button hold 
				
				if(mbMouseBegan)
				{
					mvCurrentMousePos = Input.mousePosition;
					
					Vector2 vDist = mvCurrentMousePos - mvPrevMousePos;
					
					mfDistY = vDist.x * 10f;
					mfDistX = -vDist.y * 10f;
					
				}
				
				//mouse button end
				
				if(Input.GetMouseButtonUp(0))
				{
					
					mbMouseEnd = true;
					mbMouseBegan = false;
					
				}

			}

		}

	}



	/// <summary>
	/// Rotation rate below 0.1 on an axis is ignored so sensor noise does not drift the view.
	/// </summary>
	void GyroScopeSetup()
	{
		
        Xaxis = Input.gyro.rotationRate.x;
        Yaxis = Input.gyro.rotationRate.y;

			// to rotate up and down
		if( Xaxis < -0.1 || Xaxis > 0.1)
		{
           RotateUpDown(Xaxis);
		}
		
		// To rotate left and right
		
		if( Yaxis < -0.1 || Yaxis > 0.1)
		{
           RotateRightLeft(Yaxis);
		}
		
		
		
	

	}


	/// <summary>
	/// Must run after the player is parented to the camera. It ends by calling initialize on the
	/// random component.
	/// </summary>
	public void SetCamaraposition()
	{

		// Change sensitivity Based on Gun Selection

		if(PlayerPrefs.GetInt("GunNO") == 1)
		{
			// A higher gun number gives slower touch aim and faster gyro aim.
			mfGunSensitivity = 3f;
			GyroSensitivity = 30f;
		}

		else if(PlayerPrefs.GetInt("GunNO") == 2)
		{
			mfGunSensitivity = 2.5f ;
			GyroSensitivity = 35f;
		}
		
		else if(PlayerPrefs.GetInt("GunNO") == 3)
		{
			mfGunSensitivity = 2f;
			GyroSensitivity = 40f;
		}


		// Levels other than 1 to 4 leave the camera where it is. The light is still moved to it.
		if(PlayerPrefs.GetInt("Level") == 1)
		{
			//Camara Position
			
			this.transform.position = new Vector3(	42.13f,20.08f,-18.62f);
			this.transform.eulerAngles = new Vector3(0,180f,0);
			
			//Light Position
			
			
			Gamelight.transform.eulerAngles = new Vector3(45f,165f,0);
			
			
		}
		
		else if(PlayerPrefs.GetInt("Level") == 2)
		{
			
			// Camara position
			this.transform.position = new Vector3(	24.89472f,13.31228f,-64.1814f);
			this.transform.eulerAngles = new Vector3(0,270f,0);
			

			//Light position
			
			Gamelight.transform.eulerAngles = new Vector3(35f,260f,0);
			
		}
		
		
		else if(PlayerPrefs.GetInt("Level") == 3)
		{
			
			// Camara position
			this.transform.position = new Vector3(	2.650141f,44.26188f,160.1708f);
			this.transform.eulerAngles = new Vector3(0,180f,0);
			

			//Light position
			
			Gamelight.transform.eulerAngles = new Vector3(45f,214f,0);			
		}
		
		
		else if(PlayerPrefs.GetInt("Level") == 4)
		{
			//Camara position
			this.transform.position = new Vector3(	96.64268f,44.26188f,123.5464f);
			this.transform.eulerAngles = new Vector3(0,270f,0);


			// Light controll
			
			Gamelight.transform.eulerAngles = new Vector3(35f,304f,0);
		}


		//Sync the Camara position and Light Position

		Gamelight.transform.position = this.transform.position;
		


		// Pitch limits taken from the start pose. Every level sets x to 0, so this gives a range
		// of -10 to 45.
		fFixedAngleMaxX = transform.eulerAngles.x + 45f;
		fFixedAngleMinX = transform.eulerAngles.x - 10f; 
		StartAngle = transform.eulerAngles.x;	

		//call Randomfuncton

		this.gameObject.GetComponent<random>().initialize();
		
		
		
	}



	

	/*********************Gyroscope Controller Section**************************************/









	private void RotateUpDown( float _Xaxis)
	{
			this.transform.RotateAround(transform.position, transform.right, -_Xaxis *Time.deltaTime * GyroSensitivity);
		

	}
	
	
	private void RotateRightLeft(float _Yaxis)
	{
			
			this.transform.RotateAround(transform.position, Vector3.up, -_Yaxis *Time.deltaTime * GyroSensitivity);
			
			
	}

	#region CameraRotation


	

	/// <summary>
	/// Only touches on the left half and below the top 200 pixels steer. Every such touch writes
	/// the same fields, so with more than one, the last one in the list wins.
	/// </summary>
	void  TouchControl()
	{
		foreach(Touch touch in Input.touches)
		{
			// The steering finger ends wherever it is lifted or cancelled.
			if(touch.fingerId == iTouchid && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
			{
				iTouchid = -1;
				mbMouseBegan = false;
			}

			if(touch.position.x < (Screen.width / 2))
			{
				if(touch.position.y < Screen.height-200)
				{

					//touch Began
					
					if(touch.phase == TouchPhase.Began)
					{
						
						mvPrevMousePos = touch.position;
						
						iTouchid = touch.fingerId;

						mbMouseBegan = true;

						
					}
					
					//touch moved or held
					
					else if(touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved)
					{
						
						mbMouseBegan = true;
						
						mvCurrentMousePos = touch.position;
						
						Vector2 vDist = mvCurrentMousePos - mvPrevMousePos;
						
						// Distance is measured from where the touch began, not the last frame.
						// Holding a finger still keeps the camera turning.
						mfDistY = vDist.x * 10f;
						mfDistX = -vDist.y * 10f;
						
					}
					
					//touch Ended
					
					else if(touch.phase == TouchPhase.Ended)
					{

					
						iTouchid = -1;


						mbMouseBegan = false;
						
					}



				}

			}

			
		}
			



	}

	#endregion



	/*******************************************************************/




	

	#region ButtonClickResponse
	
	
	public void OnMouseButtonClick(bool val)
	{
		mbpause = val;

	}
	#endregion
	
	
	
}
