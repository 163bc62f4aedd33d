/*
 * Flies the player's plane by moving its transform directly. Update cancels the rigidbody
 * velocities each frame, then turns the joystick vector from setTorque and the throttle from
 * setPotencia into pitch, roll, yaw and a scalar speed on a 0–800 scale. The first four frames are
 * skipped, and the fifth runs init, which copies constants from GAME_CONFIG and the starting speed
 * from MISSION_MANAGER. pouso marks ground contact: a collision or near-zero speed sets it,
 * passing takeoff speed clears it, and while it is set the height and pitch are pinned. Collisions
 * record which runway tag was hit.
 */
using UnityEngine;

public class MoveAirplane : BasicPlane {

	public static float airplaneangley;
	public bool gameover;
	public int crashforce;
	public static float rotationx;
	public static float rotationy;
	public static float rotationz;
	private float positionx;
	public static float positiony;
	private float positionz;
	
	private float rightleftsoft;
	private float rightleftsoftabs;
	private float divesalto;
	private float diveblocker;


	private float hAxisRotZOld;
	private float hAxisRotXOld;

	private float hAxisRotZ;
	private float hAxisRotX;
	
	private bool draggin = false;
	public int touchId;
	public float verticalAcumm = 0f;
	public float horizontalAcumm = 0f;
	
	public bool hudChangingSlide;
	public bool accelerationUp;
	public bool gamePaused;

	public bool gearUp;
	public bool playerIsDead;

	public int ctd  = 0;
	
	public bool pouso;
	
	public bool isLandedOnRunway;
	public string tagCollided;

	public bool touchEnd;

	public bool turbinaLeftDamage;
	public bool turbinaRightDamage;

	public int ctdMorte = 0;
	
	public Vector3 posicaoInicial;
	public Quaternion rotacaoInicial;

	public bool podeDescer;
		
	public float posX;
	public float posY;
	public bool isMouse = false;

	public float vertical;
	public float horizontal;

	public float nextVertical;
	public float nextHorizontal;

	public float maxTrust = 0f;
	
	public float trust;
	
	public float potenciaZ = 0;
	
	public Vector3 torque;

	public float speedMaxConverted;

	public float velocidadeDecolagem = 0;
	
	private static float COEFICIENTE_ARRASTO_ESFERE = 0.1f;
	private static float RHO = 1.22f;



	public float percentTrote = 0;


	public CharacterController eu;
	
	private bool virandoEsquerda = false;
	private bool virandoBaixo = false;
	
	/// <summary>
	/// potenciaZ is the thrust target, percent times maxTrust; Update accelerates only while speed
	/// is below this target rescaled to the 0–800 scale.
	/// </summary>
	public override void setPotencia(float percent){
		percentTrote = percent;
		potenciaZ = percent * maxTrust;
	}

	public override void setTorque(Vector3 joystick){
		comandos = joystick;
	}

	private Vector3 comandos;
	
	private int ctdInit;
	private int ctdKnematic;

	/// <summary>
	/// Converts internal speed back to SPEED_MAX units, e.g. speed 400 with SPEED_MAX 900 gives
	/// 450.
	/// </summary>
	public override int getSpeed(){
		return (int) (speed * SPEED_MAX/800);
	}

	private int plane;

	private float firstY = -999;

	private float pseudogravitation = -0.3f;

	// Use this for initialization
	void Start () {
		plane = PlayerPrefs.GetInt("playerPlane");
	}	

	void init(){
		percentTrote = 0f;
		potenciaZ = 0f;
		setPotencia (0f);

		ALFA_ATTACT_ANGLE_WING_NORMAL = GAME_CONFIG.ALFA_ATTACT_ANGLE_WING_NORMAL;
		ALFA_ATTACT_ANGLE_MAX = GAME_CONFIG.ALFA_ATTACT_ANGLE_MAX;
		ALFA_ATTACT_ANGLE_DECOLAGEM = GAME_CONFIG.ALFA_ATTACT_ANGLE_DECOLAGEM;
		MASS = GAME_CONFIG.MASS;
		WING_AREA = GAME_CONFIG.WING_AREA;
		SPEED_TAKE_OFF = GAME_CONFIG.SPEED_TAKE_OFF;
		SPEED_MAX = GAME_CONFIG.SPEED_MAX;
		COEFICIENTE_ARRASTO = GAME_CONFIG.COEFICIENTE_ARRASTO;
		TRUST_ENGINE = GAME_CONFIG.TRUST_ENGINE;
		NUMBER_OF_ENGINES = GAME_CONFIG.NUMBER_OF_ENGINES;

		NEGATIVE_L = GAME_CONFIG.NEGATIVE_L;

		torque = new Vector3(0,0,0);

		maxTrust = TRUST_ENGINE * NUMBER_OF_ENGINES * 10;
		speed = MISSION_MANAGER.INITIAL_SPEED;
	}
	
	// Update is called once per frame
	void Update () {

		if(ACT_Pause.isPaused){
			return;	
		}

			
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.velocity = Vector3.zero;
		
		
		
		ctdInit++;
		
		
		if(ctdInit < 5){
			return;
		}
		
		if(ctdInit == 5){
			init();
		}
		
		if(gamePaused){
			return;
		}
		
		//se o jogo acabou, ele não pode mexer mais no avião
		if(gameover)
	        return;
		
		airplaneangley=transform.eulerAngles.y;
		ctd++;

		
		rotationx=transform.eulerAngles.x;
		rotationy=transform.eulerAngles.y;
		rotationz=transform.eulerAngles.z;
		positionx=transform.position.x;
		positiony=transform.position.y;
		positionz=transform.position.z;

		pouso = (speed <= 1f) ? true : pouso;

		this.isLanded = pouso;

		draggin = false;

		// Stick input is ignored for the first 50 frames; roll input is scaled by frame time, but
		// pitch input is not.
		if(ctdInit > 50){
			hAxisRotZ = (comandos.z) * Time.deltaTime;
			hAxisRotX = -comandos.x;
		}

		//Se estou no chão nao pode apontar para baixo
		if(pouso){
			// On the ground, nose-down input is cut, and below 90% of takeoff speed the
			// accumulated vertical resets to zero.
			hAxisRotX = hAxisRotX > 0 ? 0 : hAxisRotX;	
			
			if(speed < (SPEED_TAKE_OFF * 800f / SPEED_MAX * 0.9f)){
				vertical = 0;
			}
		}

		float multFinal = plane == 0 ||  plane == 4 ? 2f : 4f;

		
		float limite = 1f;

		hAxisRotX = hAxisRotX > 0 && hAxisRotX > limite ?  limite : hAxisRotX < 0 && hAxisRotX < -limite ? -limite : hAxisRotX;
		hAxisRotZ = hAxisRotZ > 0 && hAxisRotZ > limite ?  limite : hAxisRotZ < 0 && hAxisRotZ < -limite ? -limite : hAxisRotZ;

		nextVertical = vertical + hAxisRotX;
		nextHorizontal = horizontal + hAxisRotZ;

		velocidadeDecolagem = SPEED_TAKE_OFF*800/SPEED_MAX;

		if(speed > velocidadeDecolagem && pouso){
			pouso = false;
			isLandedOnRunway = false;
		} 
		


		vertical = nextVertical;
		horizontal = nextHorizontal;

		float velocidadeParcialDecolagem = velocidadeDecolagem * 0.85f;

		float x = 80 * speed/800;

		float y = -comandos.x;

		float rotacaoDeArfagem = 0;

		// Pitch rate grows with speed: at speed 400 the factor x is 40, so full stick gives 40
		// degrees per second.
		if( speed > velocidadeDecolagem || !pouso){
			rotacaoDeArfagem = y * Time.deltaTime * x;		
		}
	
		float z = comandos.z;
		transform.Rotate(0f,Time.deltaTime * 50 * rightleftsoft, 0,Space.World);

		float yTeste = 20f;


		float zRotate = Time.deltaTime * yTeste * z * -1;

		// On the ground, roll input steers yaw instead, scaled by 0.1 below 20% of takeoff speed
		// and by speed/100 above it.
		if(pouso) {

			float velocidadeEquivalente = (speed < velocidadeDecolagem*0.2f ? 0.1f : speed/100);

			transform.Rotate(0f, -zRotate * velocidadeEquivalente/10, 0f);
		} else {
			transform.Rotate(rotacaoDeArfagem, 0f, zRotate);
		}

		// Bank angle sets the yaw rate applied on the next frame: 45° gives -0.99, and 300° gives
		// 7.92 - 6.6 = 1.32, clamped to 1; between 90° and 270° the previous value stays.
		if(rotationz > 0 && rotationz < 90){
			rightleftsoft = (rotationz*2.2f/100)*-1;		
		} 
		//Se inclinacao maior que 270 o
		if(rotationz > 270){
			rightleftsoft = 7.92f-(rotationz*2.2f/100);
		}
		
		if(rightleftsoft>1){
			rightleftsoft=1;	
		}
		
		if(rightleftsoft<-1){
			rightleftsoft=-1;	
		}
		
		//Corrige erro na rotacao
		if(rightleftsoft > -0.01f && rightleftsoft < 0.01f){
			rightleftsoft = 0;	
		}	
		
		//Comparar inclinacao para angulo de arfagem
		if(rotationx<90){
			divesalto=(rotationx/100);	
		}

		if(rotationx >90){
			divesalto=-0.2f;	
		}
		
		divesalto = 0;
		
		if(rotationx<90){
			diveblocker=rotationx/200;	
		} else {
			diveblocker=0;	
		}
		
		
		diveblocker = 0;

		//se o jogador morreu, ele não pode mexer mais no aviao	
		if(playerIsDead)
		    return;

		// A nose-up attitude (x between 310 and 360) bleeds speed, e.g. 340° loses 0.21 per frame;
		// nose-down below 60° adds x/100.
		if(rotationx < 360 && rotationx > 310){
			speed-=(361-rotationx)/100;	
		} else {
			speed+= rotationx<60? rotationx/100 : 0;
		}
		
		// Forward travel is speed/20 units per second. In the air below takeoff speed, the plane
		// also moves by a negative amount along its local up axis, so it sinks, except when banked
		// between 90° and 270°, where the sign flips.
		if(pouso){
			transform.Translate(0, 0f,speed/20 * Time.deltaTime);
		} else if(speed < velocidadeDecolagem){

			float pitchQuedaSpeed = 0f;	
	
			float signal = (rotationz >= (-360) && rotationz <= 90) ? 1 : rotationz >= 270 ? 1 : -1;

			// E.g. speed 150 against a takeoff speed of 200 gives 1 - 200/150 ≈ -0.33; with
			// gravity.y at -9.81 that is about -3.3 units per second.
			pitchQuedaSpeed = (1 - velocidadeDecolagem/speed) * signal;

			pitchQuedaSpeed = Mathf.Abs(Physics.gravity.y) * pitchQuedaSpeed;

			transform.Translate(0f, pitchQuedaSpeed * Time.deltaTime, speed/20 * Time.deltaTime);

		} else {
			transform.Translate(0, 0f,speed/20 * Time.deltaTime);
		}

		float TRUST_KN = ACT_GEAR.GEAR_UP ? TRUST_ENGINE + (TRUST_ENGINE * 0.1f) : TRUST_ENGINE;

		float trustMax =  (TRUST_KN/1000 * 800/SPEED_MAX) * (pouso ? 4f : 1f);

		float potenciaZproj = potenciaZ * 800f/SPEED_MAX;

		float velocidadeInicialSubida = SPEED_TAKE_OFF;
		float velocidadeFimSubida = SPEED_MAX;

		float deltaVel = (velocidadeFimSubida - velocidadeInicialSubida) * 800f/SPEED_MAX;

		//Desconta Trust
		float descontaTrust = 0;

		// Above takeoff speed, the acceleration cap shrinks linearly with the excess speed and
		// reaches zero at 1/1.3 of the span between takeoff speed and maximum speed.
		if(speed > velocidadeDecolagem){
			descontaTrust = speed - velocidadeDecolagem;

			descontaTrust = trustMax * (descontaTrust/deltaVel) * 1.3f;
			
			descontaTrust = descontaTrust > trustMax ?  trustMax : descontaTrust;
		}

		// Any throttle below full adds a drag of 0.2 scaled up with speed; below 30% throttle a
		// further 0.15 is lost, or 0.45 on the ground.
		if(percentTrote < 1f){
			speed -= 0.2f * (1 + speed/800);	
		}

		//Se setar com o trote muito baixo e estiver arrastando desacelera mais

		if(percentTrote < 0.3f){
			speed -= 0.15f;	

			if(pouso){
				speed -= 0.3f;
			}
		}

		trustMax = trustMax - descontaTrust;

		// Below the throttle target, speed rises by the cap times throttle; at or above it, speed
		// falls by half the cap on the ground, or by the cap times speed/800 in the air.
		if(speed < potenciaZproj){
			speed += trustMax * percentTrote;
		} else if(pouso){
			speed -= (trustMax *0.5f);
		} else {
			speed -= (trustMax * (speed / 800));
		}

		speed = speed < 0 ? 0 : speed > 800 ? 800 : speed;

		// On the ground, height is pinned to the last collision height and pitch is zeroed,
		// keeping yaw and roll.
		if(pouso){

			if(firstY != -999){
				transform.position = new Vector3(transform.position.x,firstY,transform.position.z);	
			}		

			transform.rotation = Quaternion.Euler(0,transform.eulerAngles.y,transform.eulerAngles.z);			 
		}
	}	

	private void OnCollisionEnter (Collision collision){

		pouso = true;
		this.isLanded = true;
		rightleftsoft = 0;
		
		if(collision.relativeVelocity.magnitude > 0.1f){
			Debug.Log("Explodir aviao");
		}
		
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.velocity = Vector3.zero;

		firstY = transform.position.y;

		// With the gear up, any contact, runway or not, is recorded as WRONG_COLISION.
		if(ACT_GEAR.GEAR_UP){
			tagCollided = "WRONG_COLISION";
			return;
		}

		if( collision.gameObject.tag == "Runway_SBCB" || 
		    collision.gameObject.tag == "Runway_SBGL" || 
		    collision.gameObject.tag == "Runway_SBJR" || 
		    collision.gameObject.tag == "Runway_SBRJ" ||
		    collision.gameObject.tag == "Runway_SDMC" ||
		    collision.gameObject.tag == "Runway_SDSK"){
			
			isLandedOnRunway = true;
			tagCollided = collision.gameObject.tag;

			Debug.Log("Colisao com pista confirmada");

			// The landing particles receive the bank angle at touchdown, read before roll and
			// pitch are zeroed below.
			LandingParticleManager particleManager = (LandingParticleManager)GameObject.FindGameObjectWithTag("LandingParticles").GetComponent("LandingParticleManager");
			particleManager.ativarParticulas(this.gameObject.transform.eulerAngles.z);

			this.gameObject.transform.eulerAngles = new Vector3(0,this.gameObject.transform.eulerAngles.y ,0);			
		} else {
			tagCollided = "WRONG_COLISION";
		}
	}
}
