using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The engine of a car, for the rev meter.
/// </summary>
public class JCtrl : MonoBehaviour
{
	public float EngineRPM;
}

/// <summary>
/// A racing car, the player's (g_bPlayerControl) or a computer's. From RunStart on it drives along
/// the track's way points (gDat_Battle.lis_WayPoint, a closed loop) by its Rigidbody's velocity,
/// keeps its race distance (g_Race_fAccDistance of the blocks passed, plus g_Race_fRunLength into
/// the current one), its laps and lap time, and finishes when g_nCircle reaches
/// g_nRace_TotalCircle. Speeds are in km/h, distances in metres.
/// </summary>
public class CarAI_CKIT : MonoBehaviour
{
	// Racing line L runs L * LineWidth right of the centre line; beyond HalfWidth is off the road.
	const float LineWidth = 2.0f;
	const float HalfWidth = 12.0f;

	public bool g_bPlayerControl;
	// 0: steered by the scene (Car_Touch_Ctrl -1/0/1), 1: by tilting the device.
	public int g_PlayerControlType;
	public float g_f_Sensitive = 1.0f;
	public int g_nGameMode;
	public int nLine;
	public int g_nLife;
	public int g_nArmor;
	public int g_nControl;
	public string g_str_ParticipantId = string.Empty;
	public int g_n_GGS_id;
	public int g_nSet_SW_Snd = 1;
	public int g_nSet_SW_Vibra = 1;
	public int g_n_Car_Sel;
	// Colour and upgrade levels: engine, turbo, gears, wheels, brake, suspension.
	public int g_n_CS0_Color, g_n_CS1_Engine, g_n_CS2_Turbo, g_n_CS3_Gear, g_n_CS4_Wheel, g_n_CS5_brake, g_n_CS6_susp;
	public Vector3 g_v3_Start_Pos;
	public Vector3 g_v3_Start_Rot;
	public int nSpeed;
	public float g_f_MaxSpeed;
	// A computer car drives at this share of its top speed; the race scene changes it by the player's rank.
	public float g_f_CPU_Car_Speed_T2 = 0.85f;
	public float g_fRaceTrackLineID;
	// With anti-slip-out on (1), a car left to itself more than g_f_AutoSlip_DrivingRange lines
	// off the centre is steered back.
	public int g_n_AnitSlipOut = 1;
	public float g_f_AutoSlip_DrivingRange = 1.0f;
	public int g_nAntiSODir;

	public int g_nItem_Gun, g_nItem_Speed, g_nItem_Missile, g_nItem_Mine;
	// Set when an item count changes, until the race scene has shown it.
	public bool g_bReqUIUpdate;
	public int g_n_RandGet_Speed, g_n_RandGet_Gun, g_n_RandGet_Missile, g_n_RandGet_Mine;

	// In the race until it finishes; run stage 0 waits for the start, 1 races, 2 has finished.
	public bool g_bRun = true;
	public int g_nRunStage;
	public float g_faccRaceTime;
	public int g_nRace_TotalCircle = 1;
	public int g_nCircle;
	public float g_fCircleTime;
	public int g_Race_nLastSetBlock = -1;
	public float g_Race_fAccDistance;
	public float g_Race_fRunLength;
	public bool g_b_WrongDir;
	public float g_fRT_SteerAngle;
	public float g_float_Auto_Driving_RemainTime;
	public bool g_b_SpeedUp;
	// A turbo is allowed again once its cooling count, in frames, has run out.
	public bool g_turbo_b_allow = true;
	public int g_turbo_n_coolingTime_Count;
	public JCtrl gcomp_JCtrl;

	int g_nSteer;
	bool g_bThrottle;
	bool g_bBrake;
	float g_fSpeed;
	float g_fLateral;
	float g_fSpeedUpTime;
	float g_fSpeedAdd, g_fAcc, g_fTurboTime, g_fTurnRate, g_fBrakeRate;
	Vector3 g_v3_TargetPos;

	void Awake()
	{
		gcomp_JCtrl = GetComponent<JCtrl>();
	}

	public void RunStart(int _nStage)
	{
		g_bRun = true;
		g_nRunStage = _nStage;
		Init_Set_TargetPos();
	}

	/// <summary>
	/// The upgrade levels give the driving figures: engine and gears add top speed and pick-up,
	/// turbo lengthens a speed-up, wheels and suspension turn faster, brake brakes harder.
	/// </summary>
	public void Update_Inside_Property()
	{
		g_fSpeedAdd = 4.0f * (g_n_CS1_Engine + g_n_CS3_Gear);
		g_fAcc = 25.0f + 3.0f * (g_n_CS1_Engine + g_n_CS3_Gear);
		g_fTurboTime = 3.0f + 0.5f * g_n_CS2_Turbo;
		g_fTurnRate = 90.0f + 5.0f * (g_n_CS4_Wheel + g_n_CS6_susp);
		g_fBrakeRate = 60.0f + 10.0f * g_n_CS5_brake;
	}

	public void Set_Init_Rot(float _fAngleY)
	{
		transform.rotation = Quaternion.Euler(0f, _fAngleY, 0f);
	}

	public void SetCarKit_Sound_Flag(int _nFlag)
	{
		if (audio)
			audio.mute = _nFlag == 0;
	}

	/// <summary>
	/// Heads for the next way point, on the car's racing line.
	/// </summary>
	public void Init_Set_TargetPos()
	{
		List<Transform> wp = gDat_Battle.lis_WayPoint;
		if (wp.Count < 2)
			return;
		int next = (g_Race_nLastSetBlock + 1) % wp.Count;
		Vector3 seg = wp[next].position - wp[(next + wp.Count - 1) % wp.Count].position;
		g_v3_TargetPos = wp[next].position + Vector3.Cross(Vector3.up, seg.normalized) * (g_fRaceTrackLineID * LineWidth);
	}

	/// <summary>
	/// Puts the car back at the last way point it passed, stopped and facing the next one.
	/// </summary>
	public void Reposition_ClosePoint()
	{
		List<Transform> wp = gDat_Battle.lis_WayPoint;
		Vector3 tmpPos = wp[g_Race_nLastSetBlock].position;
		tmpPos.y = transform.position.y;
		transform.position = tmpPos;
		transform.LookAt(wp[(g_Race_nLastSetBlock + 1) % wp.Count].position);
		g_fSpeed = 0f;
		rigidbody.velocity = Vector3.zero;
	}

	/// <summary>
	/// The player's controls: -1 straight, 0 left, 1 right; 2 gun, 3 missile, 4 mine; 5 turbo;
	/// 6/7 brake on/off; 8/9 throttle on/off. Each item used is taken from its count.
	/// </summary>
	public void Car_Touch_Ctrl(int _nCode)
	{
		switch (_nCode)
		{
		case -1: g_nSteer = 0; break;
		case 0: g_nSteer = -1; break;
		case 1: g_nSteer = 1; break;
		case 2: Use_Item(ref g_nItem_Gun); break;
		case 3: Use_Item(ref g_nItem_Missile); break;
		case 4: Use_Item(ref g_nItem_Mine); break;
		case 5:
			if (g_turbo_b_allow && Use_Item(ref g_nItem_Speed))
			{
				g_b_SpeedUp = true;
				g_fSpeedUpTime = g_fTurboTime;
				g_turbo_b_allow = false;
				g_turbo_n_coolingTime_Count = 150;
			}
			break;
		case 6: g_bBrake = true; break;
		case 7: g_bBrake = false; break;
		case 8: g_bThrottle = true; break;
		case 9: g_bThrottle = false; break;
		}
	}

	bool Use_Item(ref int _nCount)
	{
		if (_nCount <= 0)
			return false;
		_nCount--;
		g_bReqUIUpdate = true;
		return true;
	}

	void Update()
	{
		float dt = Time.deltaTime;
		Track_Progress();

		if (g_nRunStage == 1)
		{
			g_fCircleTime += dt;
			g_float_Auto_Driving_RemainTime = Mathf.Max(0f, g_float_Auto_Driving_RemainTime - dt);
		}
		if (g_b_SpeedUp && (g_fSpeedUpTime -= dt) <= 0f)
			g_b_SpeedUp = false;
		if (!g_turbo_b_allow && dt > 0f && --g_turbo_n_coolingTime_Count <= 0)
			g_turbo_b_allow = true;

		// The touch controls hold the pedals; on a keyboard W and S do.
		g_f_MaxSpeed = nSpeed + g_fSpeedAdd;
		bool bSelf = !g_bPlayerControl || g_float_Auto_Driving_RemainTime > 0f || g_nRunStage == 2;
		bool bBrake = !bSelf && (g_bBrake || Input.GetKey(KeyCode.S));
		float fTarget = 0f;
		if (g_nRunStage > 0 && bSelf)
		{
			Steer_To(dt);
			fTarget = g_bPlayerControl ? g_f_MaxSpeed : g_f_MaxSpeed * g_f_CPU_Car_Speed_T2;
		}
		else if (g_nRunStage > 0)
		{
			float fSteer = g_PlayerControlType == 0 ? g_nSteer : Mathf.Clamp(Input.acceleration.x * 2f, -1f, 1f);
			g_fRT_SteerAngle = fSteer;
			transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y + fSteer * g_fTurnRate * g_f_Sensitive * dt, 0f);
			if (g_n_AnitSlipOut == 1 && fSteer == 0f && Mathf.Abs(g_fLateral) > g_f_AutoSlip_DrivingRange * LineWidth)
				Steer_To(dt);
			if (g_bThrottle || Input.GetKey(KeyCode.W))
				fTarget = g_f_MaxSpeed;
		}
		if (g_b_SpeedUp)
			fTarget *= 1.5f;
		if (Mathf.Abs(g_fLateral) > HalfWidth)
			fTarget *= 0.5f;

		if (bBrake)
			g_fSpeed = Mathf.Max(0f, g_fSpeed - g_fBrakeRate * dt);
		else if (g_fSpeed < fTarget)
			g_fSpeed = Mathf.Min(fTarget, g_fSpeed + g_fAcc * dt);
		else
			g_fSpeed = Mathf.Max(fTarget, g_fSpeed - 20.0f * dt);
		rigidbody.velocity = transform.forward * (g_fSpeed / 3.6f);
		if (gcomp_JCtrl)
			gcomp_JCtrl.EngineRPM = 1000.0f + 5000.0f * g_fSpeed / Mathf.Max(g_f_MaxSpeed, 1.0f);
	}

	void Steer_To(float _dt)
	{
		Vector3 d = g_v3_TargetPos - transform.position;
		float fTurn = Mathf.Repeat(Mathf.Atan2(d.x, d.z) * Mathf.Rad2Deg - transform.eulerAngles.y + 180.0f, 360.0f) - 180.0f;
		g_fRT_SteerAngle = Mathf.Clamp(fTurn / 30.0f, -1f, 1f);
		transform.rotation = Quaternion.Euler(0f, transform.eulerAngles.y + Mathf.Clamp(fTurn, -g_fTurnRate * _dt, g_fTurnRate * _dt), 0f);
	}

	/// <summary>
	/// Where the car is on its block, the way from the last way point passed to the next (before
	/// the first, from the loop's last way point: a negative run length up to the first). Passing
	/// the first way point again completes a lap.
	/// </summary>
	void Track_Progress()
	{
		List<Transform> wp = gDat_Battle.lis_WayPoint;
		int n = wp.Count;
		if (n < 2)
			return;
		int next = (g_Race_nLastSetBlock + 1) % n;
		Vector3 a = wp[(next + n - 1) % n].position;
		Vector3 seg = wp[next].position - a;
		Vector3 rel = transform.position - a;
		seg.y = 0f;
		rel.y = 0f;
		float len = seg.magnitude;
		float along = Vector3.Dot(rel, seg) / len;
		g_fLateral = Vector3.Dot(rel, Vector3.Cross(Vector3.up, seg / len));
		g_b_WrongDir = g_nRunStage == 1 && Vector3.Dot(transform.forward, seg) < 0f;
		if (along < len)
		{
			g_Race_fRunLength = g_Race_nLastSetBlock < 0 ? along - len : along;
			return;
		}
		if (g_Race_nLastSetBlock >= 0)
			g_Race_fAccDistance += len;
		g_Race_nLastSetBlock = next;
		g_Race_fRunLength = 0f;
		Init_Set_TargetPos();
		if (next == 0 && g_Race_fAccDistance > 0f && g_nRunStage == 1)
		{
			g_nCircle++;
			if (g_nCircle >= g_nRace_TotalCircle)
			{
				g_bRun = false;
				g_nRunStage = 2;
				// Online, the player's own finish shows the result unless the host's order came first.
				if (g_nGameMode == 10 && g_bPlayerControl && work_ggs.g_n_Battle_Finish == 0)
					work_ggs.g_n_Battle_Finish = 1;
			}
			else
				g_fCircleTime = 0f;
		}
	}
}
