/*
 * Moves the camera while its direction or zoom flags are set, using speed counters x, y and z that
 * grow by 2 each frame a direction is held and shrink while the opposite is held. It does nothing
 * while RTController.selectedObject is set or the inventory is moving. With no mouse button down,
 * it clears the direction and zoom-in flags. mee exposes the instance after Start.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
{
	private GUITexture maincircle;

	private GUITexture camerabutton;

	private GUITexture leftbutton;

	private GUITexture rightbutton;

	private GUITexture upbutton;

	private GUITexture downbutton;

	private int x;

	private int y;

	private int z;

	private bool LeftPressed;

	private bool RightPressed;

	private bool UpPressed;

	private bool DownPressed;

	private bool ZoominPressed;

	private bool ZoomoutPressed;

	private bool zoomend;

	private bool nottouch;

	public GameObject CamCtrs;

	public static MainCamera mee;

	public MainCamera()
	{

	}

	void Start()
	{
		this.x = 1;
		this.y = 1;
		this.z = 1;
		MainCamera.mee = this;
	}

	void Update()
	{
		if (RTController.selectedObject) 
		{
			return;
		}
		
		if(Inventory.InventoryMoving)
			return;




		if (Input.GetMouseButton(0))
		{
			this.nottouch = false;
		}
		else
		{
			this.nottouch = true;
		}
		if (this.nottouch)
		{
			// While untouched, zoomend becomes true once z passes 99 and false once z drops below
			// 2.
			if (this.z > 99f)
			{
				this.zoomend = true;
			}
			if (this.z < 2f)
			{
				this.zoomend = false;
			}
			this.UpPressed = false;
			this.DownPressed = false;
			this.LeftPressed = false;
			this.RightPressed = false;
			this.ZoominPressed = false;
		}
		if (this.RightPressed)
		{
			this.x += 2;
			// The active axis moves by counter × deltaTime / 10 and the others by /1000. With x 21
			// and deltaTime 0.02, the camera moves 0.042 to the right.
			base.transform.Translate(this.x * Time.deltaTime / 10f, this.y * Time.deltaTime / 1000f, this.z * Time.deltaTime / 1000f);
		}
		if (this.LeftPressed && this.x > 0)
		{
			this.x -= 2;
			base.transform.Translate(-this.x * Time.deltaTime / 10f, this.y * Time.deltaTime / 1000f, this.z * Time.deltaTime / 1000f);
		}
		if (this.UpPressed)
		{
			this.y += 2;
			base.transform.Translate(this.x * Time.deltaTime / 1000f, this.y * Time.deltaTime / 10f, this.z * Time.deltaTime / 1000f);
		}
		if (this.DownPressed && this.y > 0)
		{
			this.y -= 2;
			base.transform.Translate(this.x * Time.deltaTime / 1000f, -this.y * Time.deltaTime / 10f, this.z * Time.deltaTime / 1000f);
		}
		if (this.ZoominPressed && this.z < 100)
		{
			this.z += 2;
			base.transform.Translate(this.x * Time.deltaTime / 1000f, this.y * Time.deltaTime / 1000f, this.z * Time.deltaTime / 10f);
		}
		if (this.ZoomoutPressed)
		{
			print(this.z + "red");
			if (this.z > 0)
			{
				this.z -= 2;
				base.transform.Translate(this.x * Time.deltaTime / 1000f, this.y * Time.deltaTime / 1000f, -this.z * Time.deltaTime / 10f);
			}
		}
	}
}
