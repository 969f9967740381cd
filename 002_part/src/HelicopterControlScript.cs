using UnityEngine;

[System.Serializable]
public class HelicopterControlScript : MonoBehaviour {
	public GameObject main_Rotor_GameObject;
	public GameObject tail_Rotor_GameObject;
	public float max_Rotor_Force = 22241.107f;
	private float rotor_Velocity = 0;
	private float rotor_Rotation = 0;
	public static float max_Rotor_Velocity = 7200;
	public static bool main_Rotor_Active = true;
	public float max_tail_Rotor_Force = 15000;
	public float max_Tail_Rotor_Velocity = 2200;
	private float tail_Rotor_Velocity = 0;
	private float tail_Rotor_Rotation = 0;
	public float forward_Rotor_Torque_Multiplier = 0.5f;
	public float sideways_Rotor_Torque_Multiplier = 0.5f;
	public static bool tail_Rotor_Active = true;
	public int w;
	public int h;
	public float HSliderValue;
	public float VSliderValue;
	public Quaternion to;

	public virtual void  Start (){
		w = Screen.width;
		h = Screen.height;
	}
	
	public virtual void  FixedUpdate (){
		RaycastHit hit;
		// Casts from one unit below the helicopter straight down; when nothing is hit, there is no lift.
		// Within 30 units of the ground the helicopter is eased upward each physics step to keep
		// it above the terrain.
		if(Physics.Raycast(transform.position - Vector3.up,-Vector3.up, out hit) && hit.distance<=30)
			transform.position = Vector3.Lerp(transform.position, transform.position + Vector3.up * 5, Time.deltaTime);
		
		if(Input.GetAxis("Vertical")!=0){
			print("vertical");
			transform.position = Vector3.Slerp(transform.position, transform.position+Vector3.forward * Input.GetAxis("Vertical") * 15, Time.deltaTime);
		}
		// The vertical slider drives forward motion along world Z, negative so pushing the slider
		// up moves forward.
		transform.position = Vector3.Lerp(transform.position, transform.position + Vector3.forward * VSliderValue * -10, Time.deltaTime);
		// The sliders' angles are added to the current ones; the horizontal slider mainly yaws, up
		// to 350 degrees per full deflection, plus some roll.
		to = Quaternion.Euler(transform.eulerAngles.x + VSliderValue * -15, 
		                      transform.eulerAngles.y + HSliderValue * -350, transform.eulerAngles.z +  HSliderValue * -15);
		// Turning is smoothed at half the frame time, so the rotation only approaches the target
		// gradually.
		transform.rotation = Quaternion.Lerp(transform.rotation, to, Time.deltaTime * 0.5f);
}
	
	public virtual void  OnGUI (){
		// Slider values persist between events and are read in FixedUpdate; each ranges from -1 to
		// 1.
		HSliderValue = GUI.HorizontalSlider(new Rect(this.w * 0.1f, this.h * 0.9f, this.w * 0.8f, 
		                                             this.h * 0.1f), this.HSliderValue, -1, 1);
		VSliderValue = GUI.VerticalSlider(new Rect(this.w * 0.9f, this.h * 0.1f, 
		                                           this.w * 0.1f, this.h * 0.8f), this.VSliderValue, -1.0f, 1.0f);
	}
}
