/*
 * Drives a physics truck with a cartoon face and a music-driven dance mode. Start sets up the
 * rigidbody and engine. Each Update reads keys and axes, sets motor and brake torque on four wheel
 * colliders, and places the visible tires by raycasts. It then eases the doors, camera and face
 * bones toward targets. The face targets are looked up each frame from the pose arrays by
 * activeState, which collisions, airtime, throttle, number keys and the jukebox spectrum all
 * overwrite, so the last writer in a frame wins.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class IceCreamTruck_control2 : MonoBehaviour {
	
	//Control
    public Camera Cam;
    public Light mainLight;
	/// <summary>
	/// While true, Update puts 1000 brake torque on every wheel and ignores breakPower; the Period
	/// key toggles it, and positive Vertical input clears it.
	/// </summary>
	public bool handbrake=true;
 	/// <summary>
 	/// Raycast distance below which a tire counts as touching ground and follows the hit point
 	/// instead of sagging.
 	/// </summary>
 	public float suspensionRelax = 0.5f;
    /// <summary>
    /// Recomputed from Vertical input only while the engine is started, then applied as motor
    /// torque to all four wheels.
    /// </summary>
    public int motorThrottle = 10;
    /// <summary>
    /// Grows by 4 per frame while Space is held and drops to 0 on the first frame it isn't, so the
    /// 1000 here lasts only until that frame.
    /// </summary>
    public int breakPower = 1000;
	
	//Sound
    public AudioSource engineStartup;//Engine startup sound - must be one-shot
    public AudioSource engineAudio;//Engine idle/throttled sound - must loop
    public AudioSource engineReverse;//reverse gear sound - must loop
    public AudioSource jumpAudio;//jump sound
    public AudioSource honkAudio;//honking sound
	public AudioSource soundEffects;//For other sound effects
    public AudioSource tyreSkid;//For tyre skid sound, should be looping
    public AudioClip[] carhitClips;
    private float door1Velocity;
    private float door2Velocity;
    private float door3Velocity;
    private float yVelocity;
    private float yVelocity2;
    private float zVelocity;
    private float zVelocity2;
    private float yVelocity3;
    private float yVelocity4;
    private float yVelocity5;
    private float xVelocity;
    private float xVelocity2;
    private bool expressionZoom;
    private float camVelocity;
    /// <summary>
    /// Per-tire sag blend factors: each grows by deltaTime/10 per frame and resets to 0 on ground
    /// contact, so a tire left airborne for 10 seconds reaches full sag.
    /// </summary>
    private float P1;
    private float P2;
    private float P3;
    private float P4;
    private bool AirTime;
    private bool engineStarted;
	
	//World Objects
	public GameObject wheelFrontLeft; public GameObject wheelFrontRight;
	public GameObject wheelBackRight; public GameObject wheelBackLeft;
	public Transform tireFrontLeft; public Transform tireFrontRight; 
	public Transform tireBackRight; public Transform tireBackLeft;
	public WheelCollider wheelCollider_FL; public WheelCollider wheelCollider_FR; 
	public WheelCollider wheelCollider_BL; public WheelCollider wheelCollider_BR; 
	public Transform rod_FL; public Transform rod_FR; public Transform rod_BL; public Transform rod_BR;
	
	public Transform sideDoorLeft; public Transform sideDoorRight;
	public Transform rearDoor;
	public float targetDoor1;
	public float targetDoor2;
	public float targetDoor3;
    public GameObject nose;
    public Light noseLight;
    public Material[] noseMaterials;
    public GameObject jukebox;
    public AudioClip[] songs;
    public int spectrum;
    public int freq = 0;
	
	//Expression control
  public int activeState = 0;
  /// <summary>
  /// Only set for the web player and editor; elsewhere both stay 0, so the dance pushes add no
  /// force.
  /// </summary>
  private Vector2 danceStrength;
//states
    public Vector4[] states;
    public float targetAngleZ;
    public float targetAngleZ2;
    public float targetPosY;
    public float targetPosY2;
    public Transform bone1;
    public Transform bone2;
//lipstates
    public Vector3[]lipStates;
  public float targetPosY3;
  public float targetPosY4;
  public float targetPosY5;
  public Transform boneUpperlip;
  public Transform boneLowerlip;
  public Transform boneCheek;
  
//eyes
	public Vector2[]eyeStates;
  public float targetAngleX;
  public float targetAngleY;
  public Transform eyes;
	public float smooth = 0.3f;
  
  public float[]number;
  /// <summary>
  /// Index of the last song started; Dance advances it before playing, so with several songs the
  /// first one played is index 1.
  /// </summary>
  private int lastSongPlayed;
	
  /// <summary>
  /// Raising the center of mass above the body origin changes how the truck tips; flipAround
  /// restores this same value.
  /// </summary>
  void Start (){
	transform.rigidbody.centerOfMass = new Vector3(0,0.75f,0.15f);
	engineStartup.Play();
	engineStarted = true;
	// Both platform checks give the same range, so the dance force is random between 100 and 240
	// on either.
	if (Application.isWebPlayer) {
		danceStrength.x = 100;
		danceStrength.y = 240;
	}
	if (Application.isEditor) {
		danceStrength.x = 100;
		danceStrength.y = 240;
	}
  }

  /// <summary>
  /// A new hit is ignored while the hit sound is still playing. Louder for harder hits: at 10
  /// units/s volume is 0.1 + 10/20 = 0.6.
  /// </summary>
  IEnumerator OnCollisionEnter (Collision collision){
	if (!audio.isPlaying) {
      if(collision.relativeVelocity.magnitude > 0.1f) {
  		if (carhitClips.Length>0) {
  			audio.clip=carhitClips[Random.Range(0,carhitClips.Length)];
  	        audio.volume = 0.1f+collision.relativeVelocity.magnitude/20f;
  			audio.Play();
  		}
        // Harder hits show pose 4 for one second and then reset to pose 0, overwriting any other
        // pose set in between.
        if(collision.relativeVelocity.magnitude > 10f) {
          activeState = 4;
          yield return new WaitForSeconds(1f);
          activeState = 0;
      }
      }
	}
  }

  	void Update () {
	
		//Expression
    if(expressionZoom == true) {

  		// The camera dollies in quickly to z -5 while an expression is shown, and eases back
  		// slowly to -10 otherwise.
  		Cam.transform.localPosition = new Vector3(Cam.transform.localPosition.x,Cam.transform.localPosition.y,Mathf.SmoothDamp(Cam.transform.localPosition.z,-5,ref camVelocity,0.3f));
    } else {
      Cam.transform.localPosition = new Vector3(Cam.transform.localPosition.x,Cam.transform.localPosition.y,Mathf.SmoothDamp(Cam.transform.localPosition.z,-10,ref camVelocity,1f));
    }
	
		// With no wheel grounded, pose 2 is forced every frame, and AirTime keeps the throttle
		// from replacing it.
		if(!wheelCollider_FL.isGrounded && !wheelCollider_BL.isGrounded && !wheelCollider_FR.isGrounded && !wheelCollider_BR.isGrounded) {
      AirTime = true;
      activeState = 2;
		} else {
      AirTime = false;
		}
		
		if(Input.GetKey(KeyCode.Space)) {
			breakPower+=4;
	      // breakPower goes 4, 8 … 28 while Space is held, so the skid check starts on the seventh
	      // frame. Speed is tested per world axis, not by magnitude.
	      if(breakPower > 24) {
	        if(!tyreSkid.isPlaying && (transform.rigidbody.velocity.z > 6.5f  || transform.rigidbody.velocity.x > 6.5f || transform.rigidbody.velocity.z < -6.5f || transform.rigidbody.velocity.x < -6.5f)) {
		          tyreSkid.Play();
	        }
	      }
		} else {
			breakPower=0;
		}
		
		if(Input.GetKeyDown(KeyCode.Period)) {
			if(handbrake==true) {
		        handbrake=false;
			} else {
		        handbrake=true;
			}
		}
		
		if(Input.GetKeyDown(KeyCode.J) ) {
			Jump();
			
		}
		
		// CFInput is used here instead of Input.
		if(CFInput.GetKeyDown(KeyCode.H)) {
			Dance();
		}

		if(Input.GetKeyDown(KeyCode.Alpha1)) {
		  setExpression(0);
		}
		if(Input.GetKeyDown(KeyCode.Alpha2)) {
		  setExpression(1);
		}
		if(Input.GetKeyDown(KeyCode.Alpha3)) {
		  setExpression(2);
		}
		if(Input.GetKeyDown(KeyCode.Alpha4)) {
		  setExpression(3);
		}
		if(Input.GetKeyDown(KeyCode.Alpha5)) {
		  setExpression(4);
		}
		if(Input.GetKeyDown(KeyCode.Alpha6)) {
		  setExpression(5);
		}

		//Rotate the wheel assemblies along with handle rotating.
		float rotation=wheelCollider_FR.rpm/20;
		float directionInput=Input.GetAxis("Vertical");
		float turnInput=Input.GetAxis("Horizontal")*(30+rotation);

  // Start starts the engine; throttle, engine sound and jumping work from then on.
  if(engineStarted == true) {
    // Zero input also takes this branch, so releasing the stick sets motorThrottle to 0.
    if(directionInput >= 0) {
  		engineReverse.volume = 0;
  		engineAudio.volume = 0.9f + Random.Range(-0.2f,0.0f);
  		
      if(rotation < 0) {
  			// Pitch rises with wheel speed either way: rotation 10 and full input give 0.5 + 0.25
  			// + 0.5, plus up to 0.15 jitter.
  			engineAudio.pitch = 0.5f + (-rotation)/40 + (directionInput/2) + Random.Range(0.0f,0.15f);
  		} else {
  			engineAudio.pitch = 0.5f + (rotation)/40 + (directionInput/2) + Random.Range(0.0f,0.15f);
  		}
  		
  		directionInput*= 25+rotation;
  		// Torque is the negated scaled input: input 1 at rotation 10 gives 35, then (int)(-122.5)
  		// = -122.
  		motorThrottle=(int)(-directionInput*3.5f);
		if(directionInput > 0) {
      expressionZoom = false;
      if(AirTime == false) {
        // Positive input also cancels the expression zoom and releases the handbrake.
        activeState = 1;
      }
	      handbrake=false;
		}
  	}
  	if(directionInput < 0) {
  		engineAudio.pitch = 0.5f - (directionInput)/2 + Random.Range(-0.1f,0.15f);
  		engineReverse.volume = 0.6f;
  		engineAudio.volume = 0.5f;
  		// Reverse uses 15 - rotation: input -1 at rotation -5 gives -20, so motorThrottle is 40.
  		directionInput*= 15 - rotation;
  		motorThrottle=(int)(-directionInput*2);
      expressionZoom = false;
  	}
  }
		
		//Turn the wheels in groups
		if(turnInput > 0) {
			wheelFrontLeft.transform.localEulerAngles = new Vector3(wheelFrontLeft.transform.localEulerAngles.x , turnInput ,wheelFrontLeft.transform.localEulerAngles.z);
			wheelFrontRight.transform.localEulerAngles = new Vector3(wheelFrontRight.transform.localEulerAngles.x , turnInput+1 ,wheelFrontRight.transform.localEulerAngles.z);
		}
		
		if(turnInput < 0) {
			wheelFrontLeft.transform.localEulerAngles = new Vector3(wheelFrontLeft.transform.localEulerAngles.x , turnInput+1 ,wheelFrontLeft.transform.localEulerAngles.z);
			wheelFrontRight.transform.localEulerAngles = new Vector3(wheelFrontRight.transform.localEulerAngles.x , turnInput ,wheelFrontRight.transform.localEulerAngles.z);
		}
		
		wheelCollider_FL.motorTorque = motorThrottle;
		wheelCollider_FR.motorTorque = motorThrottle;
		wheelCollider_BL.motorTorque = motorThrottle;
		wheelCollider_BR.motorTorque = motorThrottle;
		
	  	if(handbrake == true) {
			wheelCollider_FL.brakeTorque=1000;
			wheelCollider_FR.brakeTorque=1000;
			wheelCollider_BL.brakeTorque=1000;
			wheelCollider_BR.brakeTorque=1000;
  	      if(!tyreSkid.isPlaying && (transform.rigidbody.velocity.z > 6.5f  || transform.rigidbody.velocity.x > 6.5f || transform.rigidbody.velocity.z < -6.5f || transform.rigidbody.velocity.x < -6.5f)) {
		          tyreSkid.Play();
  	        }
		} else {
			wheelCollider_FL.brakeTorque=breakPower;
			wheelCollider_FR.brakeTorque=breakPower;
			wheelCollider_BL.brakeTorque=breakPower;
			wheelCollider_BR.brakeTorque=breakPower;
		}
		
		// Position Wheels
		Vector3 direction = tireFrontLeft.TransformDirection(Vector3.down);
		P1+=Time.deltaTime/10;
		P2+=Time.deltaTime/10;
		P3+=Time.deltaTime/10;
		P4+=Time.deltaTime/10;
		RaycastHit hitFrontLeft;
		if (Physics.Raycast(wheelFrontLeft.transform.position, direction, out hitFrontLeft)) {
			// In contact, the tire sits at 0.31 minus the hit distance. Otherwise it lerps toward
			// -0.15 by a factor that grows the longer it stays out of contact. If the ray hits
			// nothing, the tire is left where it is.
			if(hitFrontLeft.distance<suspensionRelax) {
			  P1 = 0;
			  tireFrontLeft.localPosition=new Vector3(tireFrontLeft.localPosition.x, 0.31f-hitFrontLeft.distance, tireFrontLeft.localPosition.z);
			} else {
			  tireFrontLeft.localPosition=new Vector3(tireFrontLeft.localPosition.x, Mathf.Lerp(tireFrontLeft.localPosition.y, -0.15f, P1), tireFrontLeft.localPosition.z);
			}
		}
		RaycastHit hitFrontRight;
		if (Physics.Raycast(wheelFrontRight.transform.position, direction, out hitFrontRight)) {
			if(hitFrontRight.distance<suspensionRelax) {
			  P2 = 0;
			  tireFrontRight.localPosition=new Vector3(tireFrontRight.localPosition.x, 0.31f-hitFrontRight.distance, tireFrontRight.localPosition.z);
			} else {
			  tireFrontRight.localPosition=new Vector3(tireFrontRight.localPosition.x, Mathf.Lerp(tireFrontRight.localPosition.y, -0.15f, P2), tireFrontRight.localPosition.z);
			}
		}
		RaycastHit hitBackLeft;
		if (Physics.Raycast(wheelBackLeft.transform.position, direction, out hitBackLeft)) {
			if(hitBackLeft.distance<suspensionRelax) {
			  P3 = 0;
			  tireBackLeft.localPosition=new Vector3(tireBackLeft.localPosition.x, 0.31f-hitBackLeft.distance, tireBackLeft.localPosition.z);
			} else {
			  tireBackLeft.localPosition=new Vector3(tireBackLeft.localPosition.x, Mathf.Lerp(tireBackLeft.localPosition.y, -0.15f, P3), tireBackLeft.localPosition.z);
			}
		}
		RaycastHit hitBackRight;
		if (Physics.Raycast(wheelBackRight.transform.position, direction, out hitBackRight)) {
			if(hitBackRight.distance<suspensionRelax) {
			  P4 = 0;
			  tireBackRight.localPosition=new Vector3(tireBackRight.localPosition.x, 0.31f-hitBackRight.distance, tireBackRight.localPosition.z);
			} else {
			  tireBackRight.localPosition=new Vector3(tireBackRight.localPosition.x, Mathf.Lerp(tireBackRight.localPosition.y, -0.15f, P4), tireBackRight.localPosition.z);
			}
		}
		
		// Rods aim at the tires only after the tires are placed this frame, so they don't lag a
		// frame.
		rod_FL.LookAt(tireFrontLeft);
		rod_FR.LookAt(tireFrontRight);
		rod_BL.LookAt(tireBackLeft);
		rod_BR.LookAt(tireBackRight);

		//doors
		sideDoorLeft.localEulerAngles = new Vector3(sideDoorLeft.localEulerAngles.x,sideDoorLeft.localEulerAngles.y,Mathf.SmoothDamp(sideDoorLeft.localEulerAngles.z,targetDoor1,ref door1Velocity,smooth));
		sideDoorRight.localEulerAngles = new Vector3(sideDoorRight.localEulerAngles.x,sideDoorRight.localEulerAngles.y,Mathf.SmoothDamp(sideDoorRight.localEulerAngles.z,targetDoor2,ref door2Velocity,smooth));
		
		rearDoor.localEulerAngles = new Vector3(rearDoor.localEulerAngles.x,rearDoor.localEulerAngles.y,Mathf.SmoothDamp(rearDoor.localEulerAngles.z,targetDoor3,ref door3Velocity,smooth));
		
		//expressions

      bone1.transform.localEulerAngles = new Vector3(bone1.transform.localEulerAngles.x,bone1.transform.localEulerAngles.y,Mathf.SmoothDamp(bone1.transform.localEulerAngles.z,targetAngleZ,ref zVelocity,smooth));
      bone2.transform.localEulerAngles = new Vector3(bone2.transform.localEulerAngles.x,bone2.transform.localEulerAngles.y,Mathf.SmoothDamp(bone2.transform.localEulerAngles.z,targetAngleZ2,ref zVelocity2,smooth));
      
      bone1.transform.localPosition = new Vector3(bone1.transform.localPosition.x,Mathf.SmoothDamp(bone1.transform.localPosition.y,targetPosY,ref yVelocity,smooth),bone1.transform.localPosition.z);
      bone2.transform.localPosition = new Vector3(bone2.transform.localPosition.x,Mathf.SmoothDamp(bone2.transform.localPosition.y,targetPosY2,ref yVelocity2,smooth),bone2.transform.localPosition.z);
      
//lipstates
    boneUpperlip.transform.localPosition = new Vector3(boneUpperlip.transform.localPosition.x,Mathf.SmoothDamp(boneUpperlip.transform.localPosition.y,targetPosY3,ref yVelocity3,smooth),boneUpperlip.transform.localPosition.z);
    boneLowerlip.transform.localPosition = new Vector3(boneLowerlip.transform.localPosition.x,Mathf.SmoothDamp(boneLowerlip.transform.localPosition.y,targetPosY4,ref yVelocity4,smooth),boneLowerlip.transform.localPosition.z);
    boneCheek.transform.localPosition = new Vector3(boneCheek.transform.localPosition.x,Mathf.SmoothDamp(boneCheek.transform.localPosition.y,targetPosY5,ref yVelocity5,smooth),boneCheek.transform.localPosition.z);
    
//eyes
  eyes.transform.localEulerAngles = new Vector3(eyes.transform.localEulerAngles.x,Mathf.SmoothDamp(eyes.transform.localEulerAngles.y,targetAngleX,ref xVelocity,smooth),eyes.transform.localEulerAngles.z);
  eyes.transform.localEulerAngles = new Vector3(eyes.transform.localEulerAngles.x,eyes.transform.localEulerAngles.y,Mathf.SmoothDamp(eyes.transform.localEulerAngles.z,targetAngleY,ref xVelocity2,smooth));

    // Targets are read after the bones have been eased, so a change to activeState shows from the
    // next frame. The bounds checks skip any array shorter than the state index.
    if(activeState < states.Length) {
      //expressions
    Vector4 values=states[activeState];
    targetAngleZ=values.x;
    targetAngleZ2=values.y;
    targetPosY = values.z;
    targetPosY2=values.w;
    }
    if(activeState < lipStates.Length) {
    //mouth poses
    Vector3 values2=lipStates[activeState];
    targetPosY3=values2.x;
    targetPosY4=values2.y;
    targetPosY5=values2.z;
    }
   if(activeState < eyeStates.Length) {
    //eyes
    Vector2 values3 = eyeStates[activeState];
    targetAngleX = values3.x;
    targetAngleY = values3.y;
  }

  if(jukebox.audio.isPlaying == true) {
      // Reads spectrum samples from channel 0; freq picks the bin that drives the dance.
      number = jukebox.audio.GetSpectrumData(spectrum, 0, FFTWindow.BlackmanHarris);
        if(number[freq] > 0.005f) {
          // Loud beats pick a random pose 0 to 3, since integer Random.Range excludes the top
          // value.
          if(number[freq] > 0.015f) {
            activeState = Random.Range(0,4);
          }
          // Material 1 is the lit nose and material 0 the unlit one, matching the light state.
          nose.renderer.material = noseMaterials[1];
          noseLight.enabled = true;
		        if(wheelCollider_FL.isGrounded == true) {
		         // Only grounded wheels get pushed, so the truck bounces without adding force in
		         // the air.
		         transform.rigidbody.AddForceAtPosition(new Vector3(0, Random.Range(danceStrength.x,danceStrength.y), 0),wheelFrontLeft.transform.position);
		       }
		        if(wheelCollider_FR.isGrounded == true) {
		         transform.rigidbody.AddForceAtPosition(new Vector3(0, Random.Range(danceStrength.x,danceStrength.y), 0),wheelFrontRight.transform.position);
		       }
		        if(wheelCollider_BL.isGrounded == true) {
		         transform.rigidbody.AddForceAtPosition(new Vector3(0, Random.Range(danceStrength.x,danceStrength.y), 0),wheelBackLeft.transform.position);
		       }
		        if(wheelCollider_BR.isGrounded == true) {
		         transform.rigidbody.AddForceAtPosition(new Vector3(0, Random.Range(danceStrength.x,danceStrength.y), 0),wheelBackRight.transform.position);
		       }
          } else {
          nose.renderer.material = noseMaterials[0];
          noseLight.enabled = false;
        }
      }
	}
	
	/// <summary>
	/// Sets the pose and zooms the camera in; the zoom stays until throttle input clears it.
	/// </summary>
	public void setExpression(int type) {
		expressionZoom = true;
		activeState = type;
	}
	
	/// <summary>
	/// Runs when both wheels on one side are off the ground: lowers the center of mass, lifts and
	/// rolls the truck, then restores the Start value after two seconds.
	/// </summary>
	IEnumerator flipAround (){
		if((!wheelCollider_FL.isGrounded && !wheelCollider_BL.isGrounded) || (!wheelCollider_FR.isGrounded && !wheelCollider_BR.isGrounded)) {
			transform.rigidbody.centerOfMass = new Vector3(0,0,0.15f);
			transform.rigidbody.AddForce(0,200,0);
			transform.rigidbody.AddTorque(0,0,100);
			yield return new WaitForSeconds(2);
			transform.rigidbody.centerOfMass = new Vector3(0,0.75f,0.15f);
		}
	}

  /// <summary>
  /// Toggles the jukebox. Stopping resets the nose and shows pose 1. Starting cycles through songs:
  /// with three, the order is 1, 2, 0, 1 and so on.
  /// </summary>
  public void Dance() {
	  if(jukebox.audio.isPlaying == true) {
	    jukebox.audio.Stop();
            nose.renderer.material = noseMaterials[0];
            noseLight.enabled = false;
            activeState = 1;
	  } else {
		if(songs.Length>0) {
		  if(lastSongPlayed < songs.Length-1) {
	        lastSongPlayed++;
		  } else {
	        lastSongPlayed=0;
		  }
	      jukebox.audio.clip = songs[lastSongPlayed];
	      jukebox.audio.Play();
        }
	  }
  }
  
  /// <summary>
  /// Front wheels push 60 and rear 52, so the nose lifts more. The sound plays even when no wheel
  /// is grounded and nothing is pushed.
  /// </summary>
  public void Jump() {
		if(engineStarted == true) {
		    jumpAudio.Play();
		 if(wheelCollider_FL.isGrounded == true) {
		  transform.rigidbody.AddForceAtPosition(new Vector3(0, 60, 0),wheelFrontLeft.transform.position);
		 }
		 if(wheelCollider_FR.isGrounded == true) {
		  transform.rigidbody.AddForceAtPosition(new Vector3(0, 60, 0),wheelFrontRight.transform.position);
		 }
		 if(wheelCollider_BL.isGrounded == true) {
		  transform.rigidbody.AddForceAtPosition(new Vector3(0, 52, 0),wheelBackLeft.transform.position);
		 }
		 if(wheelCollider_BR.isGrounded == true) {
		  transform.rigidbody.AddForceAtPosition(new Vector3(0, 52, 0),wheelBackRight.transform.position);
		 }
		}
  }
  
  /// <summary>
  /// Must be run as a coroutine to get the 0.1-second nose flash with the honk.
  /// </summary>
  public IEnumerator Honk() {
      nose.renderer.material = noseMaterials[1];
      noseLight.enabled = true;
      honkAudio.Play();
      yield return new WaitForSeconds(0.1f);
      nose.renderer.material = noseMaterials[0];
      noseLight.enabled = false;
  }
}
