/*
 * Drag-to-reload control: pressing on a collider tagged Reload, seen through the HUD camera,
 * starts a drag that moves the button down with the pointer and spins its graphic. Pulling it
 * below y 2 sets bReloadButton, plays the reload sound and tweens the button back, while releasing
 * early tweens it back and resets the spin. Update drives the mouse path through ReloadFunction,
 * and TouchReload holds the same steps for touches.
 */
using UnityEngine;

public class ReloadingEffect : MonoBehaviour {
	
	public GameObject _goReloadButton;
	public GameObject HUD_camara;
	bool mbRotate;
	bool mbMouseTouch;
	Vector3 mvMousePos;
	Vector3 mvNormalPos;
	Vector3 mvInitialTouchPos;
	/// <summary>
	/// Start sets this false, and in this class only the threshold check in MovingButton sets it
	/// true.
	/// </summary>
	public bool bReloadButton;
	
	
	void  Start () 
	{
		mbRotate = false;
		mbMouseTouch = false;
		// Rest position the button tweens back to; its x follows the button while it is dragged.
		mvNormalPos = transform.position;
		bReloadButton = false;
		HUD_camara = GameObject.Find ("HUDcamara");
	}
	void Update () 
	{
        ReloadFunction();
	}
	
	void ReloadFunction()
	{
		RaycastHit hit;
		Ray ray = HUD_camara.GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);

        if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray, out hit, 100))
        {
            if (hit.collider.tag == "Reload")
            {
                // World-space press point that the drag distance is measured from.
                mvInitialTouchPos = HUD_camara.GetComponent<Camera>().ScreenToWorldPoint(Input.mousePosition);
                mbRotate = true;
                mbMouseTouch = true;
            }
        }

				
        if (Input.GetMouseButtonUp(0))
        {
            if (mbMouseTouch)
            {
                iTween.MoveTo(transform.gameObject, iTween.Hash("x", mvNormalPos.x, "y", mvNormalPos.y, "z", mvNormalPos.z, "time", 0.05f));
            }
            mbRotate = false;
            // With mbRotate now false, this call snaps the graphic back to zero rotation.
            ButtonRotation();
            mbMouseTouch = false;

        }
        if (mbMouseTouch)
        {
            MovingButton(Input.mousePosition);
            ButtonRotation();
        }

	}

	
	void ButtonRotation()
	{
		if (mbRotate) 
		{
			// Adds 5 degrees on each call, which means once per frame while the pointer is held.
			_goReloadButton.transform.eulerAngles += new Vector3(0, 0,5);
			
		}
		else
			_goReloadButton.transform.eulerAngles = new Vector3(0, 0,0);
		
	}

	
	void MovingButton(Vector2 posVal)
	{
         
		if(mbMouseTouch)
		{
             mvMousePos = HUD_camara.GetComponent<Camera>().ScreenToWorldPoint(posVal);
			// Only the vertical drag offset is used: the button sits at 2.86 plus the offset,
			// capped at 2.86, so it can only move down.
			mvMousePos = mvMousePos-mvInitialTouchPos;
			mvMousePos.z = 0;
			
			Vector3 vButtonPos = transform.position;
		    mvNormalPos.x =  vButtonPos.x;
			vButtonPos.y = 2.86f + mvMousePos.y;
			if(vButtonPos.y > 2.86f)
			{
				vButtonPos.y = 2.86f;	
			}
			// E.g. pressing at world y 3.0 and dragging to 2.1 gives an offset of -0.9 and y 1.96,
			// which triggers the reload and clamps y to 2.
			if(vButtonPos.y < 2f)
			{
				bReloadButton = true;
				vButtonPos.y = 2f;	
				mbMouseTouch = false;
                iTween.MoveTo(transform.gameObject, iTween.Hash("x", mvNormalPos.x, "y", mvNormalPos.y, "z", mvNormalPos.z, "time", 0.05f));
				Soundhandler.Instance.PLayReloadGun();
			}
			transform.position  = vButtonPos;
		}
		
	}
	void TouchReload ()
	{
		foreach (Touch currentTouch in Input.touches)
		{
			if(currentTouch.phase == TouchPhase.Began)
			{
				RaycastHit hit;
				Ray ray = HUD_camara.GetComponent<Camera>().ScreenPointToRay(currentTouch.position);
				
				if (Physics.Raycast(ray, out hit, 100))
				{
					if(hit.collider.tag == "Reload")
					{
						mvInitialTouchPos = HUD_camara.GetComponent<Camera>().ScreenToWorldPoint(currentTouch.position);
						mbRotate = true;
						mbMouseTouch = true;
					}	
				}						
			}
			else if(currentTouch.phase == TouchPhase.Ended)
			{
				RaycastHit hit;
				Ray ray = HUD_camara.GetComponent<Camera>().ScreenPointToRay(currentTouch.position);
				
				if (Physics.Raycast(ray, out hit, 100))
				{
					if(hit.collider.tag == "Reload")
					{
						// A touch that ends off the Reload collider leaves the drag active.
						if(mbMouseTouch)
						{
                            iTween.MoveTo(transform.gameObject, iTween.Hash("x", mvNormalPos.x, "y", mvNormalPos.y, "z", mvNormalPos.z, "time", 0.05f));
						}
						mbRotate = false;
						ButtonRotation();
						mbMouseTouch = false;
					}
				}						
			}
			if(currentTouch.phase == TouchPhase.Moved || currentTouch.phase == TouchPhase.Stationary)
			{
				RaycastHit hit;
				Ray ray = HUD_camara.GetComponent<Camera>().ScreenPointToRay(currentTouch.position);
				
				if (Physics.Raycast(ray, out hit, 100))
				{
					if(hit.collider.tag == "Reload" &&  mbMouseTouch)
					{
						MovingButton(currentTouch.position);
						ButtonRotation();
						
					}
				}
			}
			
		}
		
	}
}
