/*
 * Picks the clip the character plays by cross-fading on static flags shared with the movement,
 * scoring and game-flow scripts and on the local x of Man. Start resets DeadAn, DeadOk and
 * GoalFail for the new scene. Within one Update, a later matching check overrides an earlier one,
 * because each CrossFade sets the new target clip.
 */
using System;

[System.Serializable]
public class ManAn : UnityEngine.MonoBehaviour
{
	[System.NonSerialized]
	public static bool DeadAn;
	[System.NonSerialized]
	public static bool DeadOk;
	public float WalkAnimSpeed = 1;
	public float RunAnimSpeed = 1;
	public float JumpAnimSpeed = 1;
	public float JumpBlendSpeed = 1;
	public float DownAnimSpeed = 0.05f;
	public float DownBlendTime = 0.05f;
	public float IdleBlendTime = 0.05f;
	public float IdleAnimSpeed = 0.05f;
	[System.NonSerialized]
	public static bool GoalFail;
	public virtual void Start ()
	{
		this.animation.wrapMode = UnityEngine.WrapMode.Loop;
		// Every clip loops except "dead", which plays once.
		this.animation["dead"].wrapMode = UnityEngine.WrapMode.Once;
		this.animation.Stop ();
		DeadAn = false;
		DeadOk = false;
		GoalFail = false;
	}
	public UnityEngine.Vector3 dir = UnityEngine.Vector3.zero;
	public virtual void FixedUpdate ()
	{
		UnityEngine.Vector3 _dir = UnityEngine.Vector3.zero;
		_dir.x = -UnityEngine.Input.acceleration.x;
		_dir.y = -UnityEngine.Input.acceleration.x;
		if(_dir.sqrMagnitude > 1)
		_dir.Normalize();
		_dir *= UnityEngine.Time.deltaTime;
	}
	[System.NonSerialized]
	public static int LeftAn;
	public int speed;
	public UnityEngine.GameObject Man;
	public virtual void Update ()
	{
		UnityEngine.MonoBehaviour.print (ThidTry.jumping);
		if(!(GameStart.StartCanGo))
		{
			this.animation.CrossFade ("Start");
			this.animation["Start"].speed = this.WalkAnimSpeed;
		}
		// An x above 8 plays Right, an x below -20 plays Left, and an x strictly between -12 and 3
		// plays Idle. Between those bands the current clip keeps playing.
		if(!((Man.transform.localPosition.x <= 8)) && !(ThidTry.jumping) && !(DeadAn) && GameStart.StartCanGo && !(Goal.GoalIn) && !(M.JumpJ))
		{
			this.animation.CrossFade ("Right");
			this.animation["Right"].speed = this.WalkAnimSpeed;
		}
		if(!((Man.transform.localPosition.x >= (-20))) && !(ThidTry.jumping) && !(DeadAn) && GameStart.StartCanGo && !(Goal.GoalIn) && !(M.JumpJ))
		{
			this.animation.CrossFade ("Left");
			this.animation["Left"].speed = this.WalkAnimSpeed;
		}
		if(!((Man.transform.localPosition.x <= (-12))) && !((Man.transform.localPosition.x >= 3)) && !(ThidTry.jumping) && !(DeadAn) && GameStart.StartCanGo && !(Goal.GoalIn) && !(M.JumpJ))
		{
			this.animation.CrossFade ("1_Idle", this.IdleBlendTime);
			this.animation["1_Idle"].speed = this.IdleAnimSpeed;
		}
		if(UnityEngine.Input.GetButtonDown("Fire1"))
		{
		}
		// This needs both M.JumpJ and M2.JumpJump, that is, a jump launched by M while M2 has seen
		// no contact since its last physics step.
		if(M.JumpJ && M2.JumpJump && !(DeadAn) && GameStart.StartCanGo && !(Goal.GoalIn))
		{
			this.animation.CrossFade ("4_Jump", this.JumpBlendSpeed);
			this.animation["4_Jump"].speed = this.JumpAnimSpeed;
			UnityEngine.MonoBehaviour.print ("JUMPPPPPPPPPPPPPPPP");
		}
		if(TrashDes.TrushA && !(DeadAn))
		{
			// The flag is consumed here, so each signal plays Down only once.
			TrashDes.TrushA = false;
			this.animation.CrossFade ("Down", this.JumpBlendSpeed);
			this.animation["Down"].speed = this.JumpAnimSpeed;
			UnityEngine.MonoBehaviour.print ("JUMPPPPPPPPPPPPPPPP");
		}
		if(SitDown.DownOk && !(M.JumpJ) && !(DeadAn) && GameStart.StartCanGo && !(Goal.GoalIn))
		{
			this.animation.CrossFade ("Down", this.DownBlendTime);
			this.animation["Down"].speed = this.DownAnimSpeed;
		}
		if(DeadAn && !(DeadOk) && GameStart.StartCanGo && !(Goal.GoalIn))
		{
			this.animation.CrossFade ("dead", this.DownBlendTime);
			this.animation["dead"].speed = this.DownAnimSpeed;
			// DeadOk latches the death clip so that it starts once instead of restarting every
			// frame; Move2 also stops the sideways slide once this is set.
			DeadOk = true;
		}
		if(Goal.GoalIn && !(DeadAn))
		this.animation.CrossFade ("Win", this.DownBlendTime);
		if(GoalFail && !(DeadAn))
		this.animation.CrossFade ("OH", this.DownBlendTime);
	}
}
