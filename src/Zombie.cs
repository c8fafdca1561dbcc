/*
 * Runs one enemy unit on a five-lane grid: it takes damage, eats what it touches, applies status
 * effects and fires its own special ability, with almost every difference between kinds chosen by
 * comparing Id with fixed values. Start sets up timers, walk speed, animation and spawn entrances,
 * and applies global health and speed multipliers. OnCollisionStay decides each physics step
 * whether to smash, vault, charge, keep eating or start eating. Update handles freeze, slow,
 * poison, invulnerability and tints, then the Id abilities, armor breaking and the head-loss and
 * death stages. Damage from outside goes through TakeDamage, which hits second armor, then first
 * armor, then the body. Other systems find units by tag ("Zombie", "kuanggong", "meihuo",
 * "ZombieDie", "daijiZombie", "guanshang"), so tag changes here decide what can target or collide
 * with the unit.
 */
using System;
using System.Collections;
using UnityEngine;
using DG;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

/// <summary>
/// One component per spawned unit. Spawners often set Id, line, HP, bengji and _jurenreng fields
/// right after Instantiate and before Start runs. Other units write WudiTime, iceMaxTime, iceTime,
/// DuTime and haveElc directly, and Update reacts to them on the next frame.
/// </summary>
public class Zombie:MonoBehaviour
{
	[Header("基本属性")]
	public bool isMubei = false;
	/// <summary>
	/// Selects nearly every special rule in this class. It is compared against literal values in
	/// Start, OnCollisionStay, Update and the ability methods.
	/// </summary>
	public int Id;//僵尸的编号
	public int line;//第几行的僵尸 0123行数为真实的行
	/// <summary>
	/// Start multiplies this by First.HelthCheng. Update compares it with fractions of maxZombieHp:
	/// at or below 66.66% an arm drops, and at or below 27.77777% the head comes off and falseDie
	/// begins.
	/// </summary>
	public int ZombieHp;//初始血量默认0；
	public int maxZombieHp;//初始的最大血量
	/// <summary>
	/// Absorbs hits after second armor and is clamped at 0 in TakeDamage. Once it breaks it is set
	/// to -2000, so the "&gt; -1000" check in Update skips its sprite and break logic from then on.
	/// </summary>
	public int oneDefHp;
	public int maxOneDefHp;
	/// <summary>
	/// Hit first unless damageState is 1, and not clamped, so it can go below zero. Surplus damage
	/// does not spill into first armor or the body. Set to -2000 after its break has been handled.
	/// </summary>
	public int twoDefHp;
	public int maxTwoDefHp;
	public int chuguaiquanzhong;
	public bool noHui;
	public bool noDazui;
	public UnityEngine.Rendering.SortingGroup sortingGroup;
	public UnityEngine.GameObject pea;//豌豆的预设体
	/// <summary>
	/// Percent chance, 1 to 100, that GetCoin drops something.
	/// </summary>
	public int coinPt;
	public bool isMeihuo = false;
	public bool notmeihuo = false;
	public int zombieLeixing;//0基础；1撑杆；2旗帜；3铁头；4小丑；5矿工；6小鬼；7JACK盒；8气球；9巨人
	[Header("动画速度相关")]
	public float walkSpeed;//移动速度默认1
	/// <summary>
	/// Chosen once in Start as 0 or 1. It picks anim_walk/anim_idle1 or anim_walk2/anim_idle2, and
	/// ExitEat uses it to return to the matching walk.
	/// </summary>
	int _walkAnim;//动画速度索引
	public Animator thisAm;//本体动画速度
	[Header("啃食相关")]
	public bool isPeng;//是否和植物碰撞
	/// <summary>
	/// Bite timer: each time it reaches the bite interval in OnCollisionStay, one bite of damage
	/// lands and the timer resets.
	/// </summary>
	float _eatTime;
	/// <summary>
	/// Slower cycle for the plant flash, chomp sound and thorn damage. ExitEat resets it to 0.56,
	/// so the first cycle on new contact completes almost at once: 0.56 plus about 0.04 reaches
	/// 0.6.
	/// </summary>
	float _eatTime2;
	public GameObject nowEat;//当前在吃谁
	/// <summary>
	/// OnCollisionStay resets this to 0 on every contact step, and HuiWalk adds 0.03 per fixed
	/// step. It reaches 0.05 only after two steps with no contact, which ends eating.
	/// </summary>
	float _pengTime;//碰撞计时器
	/// <summary>
	/// Random 0 or 1 from Start. OnCollisionStay ignores any plant whose own shortNutNumber is the
	/// same value.
	/// </summary>
	public int shortNutNumber;//是否吃高坚果判定
	[Header("局内属性")]
	public int zhuangtai = 0;//僵尸当前状态
	public float liveTime;
	/// <summary>
	/// How long _shuxingTime must run before the Id's ability fires. Start picks it at random, and
	/// some abilities pick it again after each use.
	/// </summary>
	float _chufaTime = 0;
	/// <summary>
	/// For Id 3 the charge hit has already happened: the next contact eats instead of charging.
	/// </summary>
	public bool _zombieChufa = false;
	public float trueLiveTime;//存活时间
	/// <summary>
	/// Ability clock. It advances only while not fully frozen, and at half rate while iceTime &gt;
	/// 0.
	/// </summary>
	float _shuxingTime;//独特属性时间
	/// <summary>
	/// Headless stage. Update drains 1 HP every 0.05 s until HP reaches 0, then runs the death
	/// branch.
	/// </summary>
	public bool falseDie;//假死
	public bool diaoShou = false;//掉手
	bool _diaoOneDef = false;//掉护盾
	bool _diaoTwoDef = false;
	bool _die = false;
	bool _daiji;
	public bool isFennu = false;//是否到达了愤怒状态
	public bool isEmoTietong = false;//矿工摸头状态
	[Header("BUFF相关")]
	bool _haveIce;
	/// <summary>
	/// Full freeze time. While it is positive the animator speed is 0 and the position is held at
	/// iceVc, except during a knockback.
	/// </summary>
	public float iceMaxTime = 0;
	/// <summary>
	/// True while a Jitui knockback tween runs, so the freeze block does not snap the unit back to
	/// iceVc.
	/// </summary>
	bool _keyidong;
	/// <summary>
	/// Position held during a freeze. It is captured when the ice appears and updated when a
	/// knockback ends.
	/// </summary>
	public Vector3 iceVc;
	/// <summary>
	/// Slow time. It halves walking animation speed, doubles the bite interval and halves the
	/// ability clock. It is only counted down while there is no poison and no full freeze.
	/// </summary>
	public float iceTime = 0;
	public int sunCishu = 0;//当前可以反射多少次阳光
	/// <summary>
	/// While positive, TakeDamage turns hits of 20000 or less into 1, and Update tints the unit
	/// gold.
	/// </summary>
	public float WudiTime = 0;
	/// <summary>
	/// Poison time. About once per second of poison, 15 damage goes through TakeDamage with
	/// damageState 1, so it skips second armor.
	/// </summary>
	public float DuTime = 0;
	float _duBoomTime;
	/// <summary>
	/// Setting this true from anywhere starts the electric sequence on the next Update. elcOn then
	/// hands it to one nearby unit.
	/// </summary>
	public bool haveElc;
	bool _elcEnter = false;//判断电击动画是否执行，就执行一次
	/// <summary>
	/// Fixed position of an isMubei unit, taken in Start and reapplied every Update.
	/// </summary>
	public Vector3 iceVc2;
	[Header("预设粒子")]
	public ParticleSystem vanishEffect;
	public ParticleSystem headEffect;
	public ParticleSystem handEffect;
	public ParticleSystem oneDefEffect;//一次护盾破碎的粒子
	public ParticleSystem twoDefEffect;//二次护盾破碎的粒子
	[Header("部件相关")]
	public Sprite duanshou;
	public Sprite head2;
	public GameObject fangju1;
	public GameObject fangju2;
	public Sprite fjsh1;
	public Sprite fjsh2;
	public Sprite fjsh21;
	public Sprite fjsh22;
	bool _notTon = false;
	/// <summary>
	/// For bengji units, the carried unit spawned in Start, destroyed if the grab is blocked.
	/// emozombie also reads a SpriteRenderer from this field on the units it affects.
	/// </summary>
	public GameObject bengjifangitem;//被崩极后的防具
	public PlantMaterial ff1;//闪白care
	public PlantMaterial ff2;//
	public PlantMaterial ff3;//不包含本体的防具的闪光
	[Header("蹦极相关")]
	bool _bengjiFang = false;
	/// <summary>
	/// Lets bengjixie skip its 0.6 s wait.
	/// </summary>
	bool _bengjiFang2 = false;
	/// <summary>
	/// Set after the first plant is taken, so one bengjixie run lifts at most one plant.
	/// </summary>
	bool _bengjiNaone;
	/// <summary>
	/// Grid cell (bengjiX, bengjiY) that the grab, the umbrella check and the carried drop aim at.
	/// </summary>
	public int bengjiX;
	public int bengjiY;
	public bool bengjiMeihuo = false;//是否是魅惑蹦极
	[Header("巨人小鬼相关")]
	public bool _jurenchuizhiwu = false;
	public float _jurenTime;
	float _jurenTime2;
	float _jurenTime3;
	float _jurenrengTime;
	float _jurenrengTime2;
	float _jurenrengTime3;
	/// <summary>
	/// On Ids 23–25 this marks the throw in progress. On a thrown unit the thrower sets it, and
	/// while it is true and Id is not 16, Update forces animator speed 1.5 and cancels freeze, slow
	/// and poison.
	/// </summary>
	public bool _jurenreng = false;
	[Header("矿工相关")]
	public bool qiangzhichutu = false;
	/// <summary>
	/// True during the post-surfacing daze. OnCollisionStay returns early while it is set.
	/// </summary>
	bool _xuanyunkuanggong = false;
	/// <summary>
	/// Ensures chutu starts only once.
	/// </summary>
	bool _teshuZhuangtai;
	[Header("撑杆相关")]
	public bool daduan;
	/// <summary>
	/// Total vault time. chenggan splits it into sevenths.
	/// </summary>
	public float shijian;
	/// <summary>
	/// X distance a successful vault moves the unit left.
	/// </summary>
	public float juli;
	GameObject kami;//主摄像机
	/// <summary>
	/// The First component on the main camera. It supplies the unit prefab array, lineZombieCount,
	/// flatArray and StartShake, and is only set in Start, so Update code that uses it needs Start
	/// to have run.
	/// </summary>
	First main;



	/// <summary>
	/// Maps lane 0–4 to a world y. Any other lane returns 2.22, the same as lane 0.
	/// </summary>
	public static float lineGetY(int line)
	{
		float y = 2.22f;
		switch (line)
		{
			case 0:
				y = 2.22f;
				break;
			case 1:
				y = 0.5f;
				break;
			case 2:
				y = -1.4f;
				break;
			case 3:
				y = -2.9f;
				break;
			case 4:
				y = -4.7f;
				break;
		}
		return y;
	}
	/// <summary>
	/// Timeline: 2.7 s after it starts, 180 damage lands with a flash. About 0.8 s later the first
	/// Zombie-tagged collider within radius 4 that is neither electrified nor headless gets
	/// haveElc, passing the effect on.
	/// </summary>
	IEnumerator elcOn()
	{
		yield return new WaitForSeconds(2.7f);
		this.TakeDamage(180, 0);
		yield return new WaitForSeconds(0.7f);
		yield return new WaitForSeconds(0.1f);
		// The sphere covers every lane. This unit still has haveElc set here, so it cannot pick
		// itself.
		Collider[] colliders = Physics.OverlapSphere(gameObject.transform.position, 4);
		for (int i = 0; i < colliders.Length; i++)
		{
			if (colliders[i].CompareTag("Zombie"))
			{
				Zombie zombie = colliders[i].gameObject.GetComponent<Zombie>();
				if (!zombie.haveElc && !zombie.falseDie)
				{
					zombie.haveElc = true;
					break;
				}
			}
		}
		// Clearing both flags lets a later haveElc start the sequence again.
		haveElc = false;
		_elcEnter = false;
	}
	/// <summary>
	/// Changes the damage in order: mubei forward, busy state (zhuangtai 1) cut to 1,
	/// invulnerability cut to 1, full immunity for Ids 17/18 when busy, sun charge, then difficulty
	/// doubling. The doubling comes last, so during WudiTime a 300 hit becomes 1 and then 2 on
	/// Difficulty 1. damageState 1 skips second armor, and light false stops the flashes.
	/// </summary>
	public void TakeDamage(int damage, int damageState, bool light = true)
	{
		// Forwarded before any modifier, so mubei receives the raw value.
		if (isMubei)
		{
			(GetComponent("mubei") as mubei).TakeDamage(damage, true);
			return;
		}
		// Hits of 20000 or more get past the busy-state cut. Under WudiTime the cut uses "<=", so
		// exactly 20000 is cut to 1 there but not here.
		if (zhuangtai == 1)
		{
			if (Id == 4 || Id == 5 || Id == 7 || Id == 8)
			{
				if (damage < 20000)
				{
					damage = 1;
				}
			}
		}
		if (zhuangtai == 1 && damage < 20000)
		{
			damage = 1;
		}
		if (WudiTime > 0 && damage <= 20000)
		{
			damage = 1;
		}
		// These Ids ignore damage completely while busy, and no sun charge is spent.
		if (zhuangtai == 1)
		{
			if (Id == 17 || Id == 18)
			{
				return;
			}
		}
		// Each hit while charged spawns one sun at the unit and uses one charge; the damage still
		// applies. When the last charge goes, the tint returns to white.
		if (sunCishu > 0)
		{
			sunCishu--;
			if (sunCishu == 0)
			{
				Color color = new Color(1, 1, 1, 1);
				this.ff1.SetColor(color);
			}
			var obj = Resources.Load<GameObject>("植物预设体/小阳光");
			var vc = this.gameObject.transform.position;
			Instantiate(obj, vc, UnityEngine.Quaternion.identity);
		}
		// Doubles damage on Difficulty 1 except in levels 300, 200 and 201.
		if (First.Difficulty == 1 && First.guanqiaxuhao != 300 && First.guanqiaxuhao != 200 && First.guanqiaxuhao != 201)
		{
			damage += damage;
		}
		// Example: twoDefHp 30 takes 100 and drops to -70, and body and first armor lose nothing
		// from that hit.
		if (twoDefHp > 0 && damageState != 1)//打二次防具
		{
			
			if (ff3 != null) { ff3.StartFlash(); }
			twoDefHp -= damage;
		}
		else if (oneDefHp > 0)//打一次防具
		{
			
			if (light) { if (ff2 != null) { ff2.StartFlash(); } ff1.StartFlash(); }
			oneDefHp -= damage;
			// Clamped so the Update break check sees exactly 0 and not a large negative value.
			if (oneDefHp <= 0)
			{
				oneDefHp = 0;
			}
		}
		else//本体
		{
			if (light) { ff1.StartFlash(); }
			ZombieHp -= damage;
		}

	}

	// 方法：返回除BungeeTarget和Circle以外的子物体
	List<Transform> FindTargetChildren()
	{
		List<Transform> targetChildren = new List<Transform>();
		// Only direct children are checked, not deeper descendants.
		foreach (Transform child in transform)
		{
			if (child.name != "BungeeTarget" && child.name != "Circle")
			{
				targetChildren.Add(child);
			}
		}
		return targetChildren;
	}
	/// <summary>
	/// Knocks the unit right by juli over jtime seconds, capped at x 9.4. From x 8.7 with juli 1 it
	/// stops at 9.4. Eating ends unless the unit is busy or is a bengji or giant Id.
	/// </summary>
	public void Jitui(float juli, float jtime)
	{
		Zombie zd = this.gameObject.GetComponent<Zombie>();
		// zd is this same component.
		if (zd.zhuangtai != 1 && zd.zhuangtai != 2 && zd.Id != 23 && zd.Id != 24 && zd.Id != 25 && zd.Id != 20 && zd.Id != 22)
		{
			zd.ExitEat();
		}
		// Bengji units stay where they are.
		if (Id == 20 || Id == 22)//跳过蹦极鬼的后退
		{
			return;
		}
		_keyidong = true;
		float newX = this.transform.position.x + juli;
		if (newX > 9.4f)
		{
			newX = 9.4f;
		}
		// On completion iceVc takes the new spot, so a freeze that is running holds the unit there
		// and not at its old place.
		this.transform.DOMoveX(newX, jtime).OnComplete(() =>
		{
			iceVc = new Vector3(newX, this.transform.position.y, this.transform.position.z);
			_keyidong = false;
			this.transform.DOKill();
		});
	}
	/// <summary>
	/// The first tween targets the position the child already has, so it works as a 1.7 s hold 10
	/// units above; the second tween then lowers the child to its original place over 1.0 s.
	/// </summary>
	private void StartDropAnimation(Transform target)//蹦极的小物品掉落
	{
		// 保存子物体的原始位置
		Vector3 originalPosition = target.position;

		// 设定一个掉落起始位置，等下时间放完回原位
		Vector3 startPosition = originalPosition + UnityEngine.Vector3.up * 10;

		// 设置子物体的初始位置
		target.position = startPosition;

		// 开始动画：先停留，然后回到原始位置
		target.DOMove(startPosition, 1.7f).SetEase(Ease.InQuad).OnComplete(() =>
		{
			target.DOMove(originalPosition, 1.0f).SetEase(Ease.InOutSine).OnComplete(() => { });
		});
	}
	/// <summary>
	/// Kills tweens whose target is the given transform. With complete true they jump to their end
	/// values first.
	/// </summary>
	public void KillAllChildDOTween(Transform root, bool complete = true)
	{
		DG.Tweening.DOTween.Kill(root, complete);
	}
	/// <summary>
	/// 2.5 s after spawn, looks for a plant within one cell of (bengjiX, bengjiY), rows and columns
	/// included. The first one with yeziBaohusan blocks the grab: tweens stop where they are, the
	/// carried unit is destroyed and the unit retreats through bengjixie.
	/// </summary>
	IEnumerator bengjiandsan()
	{
		yield return new WaitForSeconds(2.5f);
		GameObject[] plants = GameObject.FindGameObjectsWithTag("LivePlant");
		bool haveShan = false;
		foreach (GameObject plantsG in plants)
		{
			var planting = plantsG.GetComponent<Planting>();
			if (Mathf.Abs(planting.x - bengjiX) <= 1 && Mathf.Abs(planting.y - bengjiY) <= 1)
			{
				if (planting.yeziBaohusan)
				{
					planting.normalBool = true;
					haveShan = true;
					break;
				}
			}
		}
		// Both flags are set so bengjixie neither grabs a plant nor waits its 0.6 s.
		if (haveShan)
		{
			KillAllChildDOTween(transform, false);
			Destroy(bengjifangitem);
			_bengjiFang = true;
			_bengjiFang2 = true;
			StartCoroutine(bengjixie());
		}
	}
	/// <summary>
	/// Range(1,4) gives 1 to 3: 1 picks scream2, 2 picks scream3 and 3 keeps bungee_scream. Tagging
	/// as "Zombie" 2.7 s after spawn makes the unit visible to tag searches.
	/// </summary>
	IEnumerator bengjiAudio()
	{
		yield return new WaitForSeconds(0.4f);
		var obj = Resources.Load<UnityEngine.AudioClip>("音频/bungee_scream");
		// With ints, Range excludes its upper bound.
		int last = UnityEngine.Random.Range(1, 4);
		switch (last)
		{
			case 1:
				obj = Resources.Load<UnityEngine.AudioClip>("音频/bungee_scream2");
				break;
			case 2:
				obj = Resources.Load<UnityEngine.AudioClip>("音频/bungee_scream3");
				break;
		}
		UnityEngine.AudioSource audioSource = this.gameObject.GetComponent<AudioSource>();
		audioSource.clip = obj;
		audioSource.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
		audioSource.Play();
		// Until this point the "kuanggong" tag set in Start keeps the unit out of "Zombie" tag
		// searches.
		yield return new WaitForSeconds(2.3f);
		this.tag = "Zombie";
	}
	/// <summary>
	/// Order matters: ability timers, health bar and main come first and are set even for isMubei
	/// units, which stop there. Then the spawn entrances, the health multiplier, speeds and
	/// animation. Units tagged "guanshang" stop before the per-Id speed table.
	/// </summary>
	void Start()//所有属性的异常加载尽量统一一次性加载
	{
		if (this.isMubei)
		{
			this.iceVc2 = this.transform.position;
		}
		if (Id == 30 || Id == 31)
		{
			// Ids 30/31 fire their first ability after 6 to 11 s on the ability clock.
			_chufaTime = UnityEngine.Random.Range(6.0f, 11.0f);
		}
		if (Id == 32)//县
		{
			_chufaTime = UnityEngine.Random.Range(2.0f, 4.0f);
		}
		if (Id == 33)//县币
		{
			_chufaTime = UnityEngine.Random.Range(3.0f, 5.0f);
		}
		// The health bar is skipped for idle display units tagged daijiZombie.
		if (First.hpShow && !CompareTag("daijiZombie"))
		{
			// 加载血量条预设体
			GameObject bloodPrefab = Resources.Load<GameObject>("血量条");
			if (bloodPrefab != null)
			{
				// 实例化血量条
				GameObject bloodBar = Instantiate(bloodPrefab);

				// 设置血量条的父物体为当前物体，并调整位置
				bloodBar.transform.SetParent(this.transform, false);
				bloodBar.transform.localScale = new Vector3(0.5643978f, 0.5643978f, 0.5643978f);
				bloodBar.transform.localPosition = new Vector3(0.019f, 0.174f, 0f);
				if (this.isMubei)
				{
					bloodBar.transform.localPosition = new Vector3(0.019f, -0.300f, 0f);
				}
			}
		}
		// Found before the isMubei return, because Update and ability code read main.
		kami = GameObject.Find("Main Camera");
		main = kami.GetComponent<First>();
		if (this.isMubei)
		{
			return;
		}
		// Range(0,11) gives 0 to 10. Values 5 to 9 (5 in 11) show fjsh21, 10 (1 in 11) shows
		// fjsh22, and 0 to 4 keep the prefab sprite.
		if (Id == 23 || Id == 24)//巨人等难度随机
		{
			// 生成0-10的整数
			int last = UnityEngine.Random.Range(0, 11);
			if (last >= 5 && last < 10)
			{
				GameObject zb50 = this.transform.Find("ZOMBIE_GARGANTUAR_TELEPHONEPOLE").gameObject;
				SpriteRenderer sr50 = zb50.GetComponent<SpriteRenderer>();
				sr50.sprite = fjsh21;
			}
			if (last == 10)
			{
				GameObject zb50 = this.transform.Find("ZOMBIE_GARGANTUAR_TELEPHONEPOLE").gameObject;
				SpriteRenderer sr50 = zb50.GetComponent<SpriteRenderer>();
				sr50.sprite = fjsh22;
			}
		}
		// Outside the 僵尸图鉴 scene, bengji units enter hidden under the "kuanggong" tag.
		// BungeeTarget is lifted 13 units and, unless the unit is a carrying Id 20, tweened back
		// down over 0.35 s.
		if (Id == 20 || Id == 22)//蹦极6行
		{
			if (SceneManager.GetActiveScene().name != "僵尸图鉴" && !CompareTag("daijiZombie"))
			{
				this.tag = "kuanggong";
				GameObject targetObject = this.transform.Find("BungeeTarget").gameObject;
				Vector3 pos = targetObject.transform.position;
				targetObject.transform.position = new Vector3(pos.x, pos.y + 13, pos.z);
				// In carry mode, one of the first three prefabs in main.zombies is spawned at this
				// x and at the lane y of bengjiY, using the same table as lineGetY but with 1.92
				// as its default.
				if (this._bengjiFang)//魅惑  或 已有进来的碰撞
				{
					float y = 1.92f;
					switch (bengjiY)
					{
						case 0:
							y = 2.22f;
							break;
						case 1:
							y = 0.5f;
							break;
						case 2:
							y = -1.4f;
							break;
						case 3:
							y = -2.9f;
							break;
						case 4:
							y = -4.7f;
							break;
					}
					GameObject theZombie = Instantiate(main.zombies[UnityEngine.Random.Range(0, 3)], default(UnityEngine.Vector3), Quaternion.identity);
					this.bengjifangitem = theZombie;
					theZombie.transform.position = new Vector3(this.transform.position.x, y, 0);
					Zombie zombie = theZombie.GetComponent<Zombie>();
					theZombie.tag = "kuanggong";
					if (this.bengjiMeihuo)
					{
						zombie.meihuo();
					}
					main.lineZombieCount[bengjiY]++;
					zombie.SetLine(bengjiY);
					// Sorting order is (2·lane+1)·100 plus the lane count. In lane 2 with count 4
					// that is 504, so later spawns in a lane draw on top and lanes do not overlap
					// until a count passes 100.
					zombie.SetSortingOrder((2 * bengjiY + 1) * 100 + main.lineZombieCount[bengjiY]);
					Vector3 zbazivc = theZombie.transform.position;
					Animator zombieAnimator = theZombie.GetComponent<Animator>();
					theZombie.transform.position = new Vector3(zbazivc.x, zbazivc.y + 10, zbazivc.z);
					// The carried unit waits 1.7 s 10 units up, then drops over 1 s. It becomes
					// "Zombie" only if the carrier is not charmed; a charmed drop keeps the tag it
					// got from meihuo.
					theZombie.transform.DOMove(theZombie.transform.position, 1.7f).SetEase(Ease.InQuad).OnComplete(() =>
					{
						theZombie.transform.DOMove(zbazivc, 1.0f).SetEase(Ease.InOutSine).OnComplete(() =>
						{
							if (!this.bengjiMeihuo)
							{
								theZombie.tag = "Zombie";
							}
						});
					});
				}
				// A carrying Id 20 leaves BungeeTarget raised, while Id 22 lowers it in both
				// modes.
				if (!this._bengjiFang || Id == 22)
				{
					targetObject.transform.DOMove(pos, 0.35f).SetEase(Ease.InSine).OnComplete(() =>
					{
						this.transform.DOKill();
					});
				}
				
				StartCoroutine(bengjiAudio());
				List<Transform> children = FindTargetChildren();
				StartCoroutine(bengjiandsan());
				foreach (Transform child in children)
				{
					StartDropAnimation(child);
				}
			}

		}
		// Id 29 appears at a random x between 1.9 and 6.6, falls from 10 units up over 0.6 to 1.2
		// s, and only then gets the "Zombie" tag.
		if (Id == 29)//圣诞鬼从右边出
		{
			if (SceneManager.GetActiveScene().name != "僵尸图鉴" && !CompareTag("daijiZombie"))
			{
				this.tag = "kuanggong";
				this.transform.position = new Vector3(UnityEngine.Random.Range(1.9f, 6.6f), this.transform.position.y, 0);
				Vector3 vc = this.transform.position;
				float ux = UnityEngine.Random.Range(0.6f, 1.2f);
				Vector3 vcc = this.transform.position + UnityEngine.Vector3.up * 10;//一开始的位置
				this.transform.position = vcc;
				this.transform.DOMove(vc, ux).SetEase(Ease.InQuad).OnComplete(() =>
				{
					this.tag = "Zombie";
					Animator animator = this.transform.GetComponent<Animator>();
				});
			}
		}
		if (Id == 13)
		{
			_chufaTime = UnityEngine.Random.Range(9.0f, 15.0f);
		}
		if (Id == 17)
		{
			_chufaTime = UnityEngine.Random.Range(3.0f, 6.0f);
		}
		if (Id == 27)
		{
			_chufaTime = UnityEngine.Random.Range(9.0f, 12.0f);
		}
		// Id 18 has a 5% chance of a short first trigger (4.5–7.75 s); otherwise it waits 13.25–23
		// s. Id 19 below splits these 50/50 (randomValue ≤ 49).
		if (Id == 18)
		{
			int randomValue = UnityEngine.Random.Range(0, 100);
			if (randomValue <= 4)
			{
				_chufaTime = UnityEngine.Random.Range(4.5f, 7.75f);
			}
			if (randomValue > 4)
			{
				_chufaTime = UnityEngine.Random.Range(13.25f, 23.0f);
			}
		}
		if (Id == 19)
		{
			int randomValue = UnityEngine.Random.Range(0, 100);
			if (randomValue <= 49)
			{
				_chufaTime = UnityEngine.Random.Range(4.5f, 7.75f);
			}
			if (randomValue > 49)
			{
				_chufaTime = UnityEngine.Random.Range(13.25f, 23.0f);
			}
		}
		// Decides which plants this unit ignores in OnCollisionStay.
		shortNutNumber = UnityEngine.Random.Range(0, 2);
		_eatTime2 = 0.56f;
		// Spawners that assign HP right after Instantiate, such as the 270 of thrown units, still
		// get this multiplier, because Start runs later.
		this.ZombieHp *= First.HelthCheng;
		this.maxZombieHp *= First.HelthCheng;
		Animator animator = this.gameObject.GetComponent<Animator>();
		if (Id == 20 || Id == 22)
		{
			animator = this.transform.Find("body").GetComponent<Animator>();
		}
		// 生成0或1的随机整数
		_walkAnim = UnityEngine.Random.Range(0, 2);
		// Base speed for any Id not in the switch below.
		walkSpeed = UnityEngine.Random.Range(1.0f, 1.3f);
		// Units tagged "guanshang" keep the base speed and default animation.
		if (CompareTag("guanshang"))//过场动画不进行更改
		{
			return;
		}
		switch (Id)
		{
			case 3:
				walkSpeed = UnityEngine.Random.Range(3.6f, 3.8f);
				break;
			case 4:
				walkSpeed = UnityEngine.Random.Range(2.8f, 2.9f);
				break;
			case 5:
				walkSpeed = UnityEngine.Random.Range(4.3f, 4.5f);
				break;
			case 9:
				walkSpeed = UnityEngine.Random.Range(2.2f, 2.3f);
				break;
			case 10:
				walkSpeed = UnityEngine.Random.Range(2.2f, 2.3f);
				break;
			case 33:
				walkSpeed = UnityEngine.Random.Range(2.2f, 2.3f);
				break;
			case 12:
				walkSpeed = UnityEngine.Random.Range(1.3f, 1.6f);
				break;
			case 14:
				walkSpeed = UnityEngine.Random.Range(0.9f, 1.2f);
				break;
			case 15:
				walkSpeed = UnityEngine.Random.Range(0.9f, 1.2f);
				break;
			case 16:
				walkSpeed = UnityEngine.Random.Range(1.4f, 1.7f);
				break;
			case 18:
				walkSpeed = UnityEngine.Random.Range(2.1f, 2.2f);
				break;
			case 19:
				walkSpeed = UnityEngine.Random.Range(2.2f, 2.3f);
				break;
			case 29:
				walkSpeed = UnityEngine.Random.Range(0.9f, 1.2f);
				break;
			// Giants shown as daijiZombie idle at 0.7 to 0.8 instead of their slow walk speed.
			case 23://巨人小鬼
				walkSpeed = UnityEngine.Random.Range(0.38f, 0.45f);
				if(CompareTag("daijiZombie"))
				{
					walkSpeed = UnityEngine.Random.Range(0.7f, 0.8f);
				}
				break;
			case 24:
				walkSpeed = UnityEngine.Random.Range(0.38f, 0.45f);
				if (CompareTag("daijiZombie"))
				{
					walkSpeed = UnityEngine.Random.Range(0.7f, 0.8f);
				}
				break;
			case 25:
				walkSpeed = UnityEngine.Random.Range(0.28f, 0.33f);
				if (CompareTag("daijiZombie"))
				{
					walkSpeed = UnityEngine.Random.Range(0.7f, 0.8f);
				}
				break;
		}
		//初始动画的加载
		if (_walkAnim == 0 && Id != 4 && Id != 20 && Id != 22)
		{
			// Later blocks override this: Id 5 ends on anim_run, Ids 14/15 on anim_dig and Ids
			// 18/19 on anim_walk.
			animator.Play("anim_walk");
			animator.speed = walkSpeed;
		}
		if (_walkAnim == 1 && Id != 4 && Id != 20 && Id != 22)
		{
			animator.Play("anim_walk2");
			animator.speed = walkSpeed;
		}
		// Id 4 skips the walk choice above and gets anim_run only here.
		if (Id == 4 || Id == 5)
		{
			animator.Play("anim_run");
			animator.speed = walkSpeed;
		}
		if (Id == 14 || Id == 15)
		{
			animator.Play("anim_dig");
			if (CompareTag("Zombie"))
			{
				
				this.tag = "kuanggong";
			}
			animator.speed = walkSpeed;
		}
		if (Id == 16 && _jurenreng)
		{
			animator.Play("anim_thrown");
			animator.speed = 1;
		}
		if (Id == 18 || Id == 19)
		{
			animator.Play("anim_walk");
			animator.speed = walkSpeed;
		}
		if (Id == 20 || Id == 22)
		{
			if (!_bengjiFang)//被魅惑不会播放
			{
				animator.Play("anim_idle");
				animator.speed = walkSpeed;
			}
		}
		if (Id == 20 && _bengjiFang)//进门判定
		{
			animator.Play("anim_hold");
			animator.speed = walkSpeed;
		}
		//全局设置
		if (First.guanqiaxuhao == 4 || First.guanqiaxuhao == 504)
		{
			// Example: walkSpeed 1.2 becomes 4.68, and the result is copied back into walkSpeed so
			// later restores keep the faster pace.
			animator.speed *= 3.9f;
			walkSpeed = animator.speed;
		}
		// In level 300 a non-zero gaonan ZombieSpeed multiplies by 1.2, and by a further 1.3 when
		// it is 3, so 1.0 becomes 1.56.
		if (gaonananniu.gaonan.ZombieSpeed != 0 && First.guanqiaxuhao == 300)
		{
			animator.speed *= 1.2f;
			if (gaonananniu.gaonan.ZombieSpeed == 3)
			{
				animator.speed *= 1.3f;
			}
			walkSpeed = animator.speed;
		}
		// Range(0,4) <= 2 is true 3 times in 4, so most basic-type units lose their tongue.
		// _notTon prevents a second Destroy of it at head loss.
		if (UnityEngine.Random.Range(0, 4) <= 2)//僵尸随机移除舌头
		{
			if (Id == 0 || Id == 1 || Id == 2 || Id == 3 || Id == 6)
			{
				Destroy(this.transform.Find("ZOMBIE_TONGUE").gameObject);
				_notTon = true;
			}
		}
		// Applied last, so it scales every earlier choice, including the level and difficulty
		// multipliers.
		walkSpeed *= First.WalkSpeed;
		animator.speed = walkSpeed;
	}
	/// <summary>
	/// Stuns by turning the animator off for 0.888 s. While it is off, OnCollisionStay cannot start
	/// a new meal because it needs am.enabled. Bengji and giant Ids are not affected.
	/// </summary>
	public void xuanyun()
	{
		if (Id == 20 || Id == 22 || Id == 23 || Id == 24 || Id == 25)
		{
			return;
		}
		// A busy unit (zhuangtai 1 or 2) keeps its current animation, so no ExitEat call.
		if (zhuangtai != 1 && zhuangtai != 2)
		{
			ExitEat();
		}
		StartCoroutine(yun05s());
	}
	public void SetLine(int line)
	{
		this.line = line;
	}
	/// <summary>
	/// sortingGroup must be assigned in the prefab, or this call throws.
	/// </summary>
	public void SetSortingOrder(int order)
	{
		sortingGroup.sortingOrder = order;
	}
	/// <summary>
	/// Unity calls this every physics step while a collider touches. It picks a target by tag, then
	/// handles in order: giant smash, vault, the Id 3 charge, continuing a meal, and starting a
	/// meal. Each of these returns before the steps after it.
	/// </summary>
	void OnCollisionStay(Collision collision)//碰撞检测 嘿嘿
	{
		if (this.isMubei)
		{
			return;
		}
		if (ZombieHp <= 0)
		{
			return;
		}
		if (iceMaxTime > 0)
		{
			return;
		}
		if (_xuanyunkuanggong)
		{
			return;
		}
		if (Id == 20 || Id == 22)
		{
			return;
		}
		
		Planting planting = null;
		Zombie meihuoZombie = null;
		Zombie enemyZombie = null;
		//尽量在和植物碰撞阶段过滤掉比较好
		if (collision.gameObject.CompareTag("LivePlant") && !this.CompareTag("meihuo"))
		{
			// Uncharmed units target plants and charmed units; charmed units target
			// "Zombie"-tagged ones. Anything else leaves all three references null.
			planting = collision.gameObject.GetComponent<Planting>();
		}
		if (collision.gameObject.CompareTag("meihuo") && !this.CompareTag("meihuo"))
		{
			meihuoZombie = collision.gameObject.GetComponent<Zombie>();
		}
		if (collision.gameObject.CompareTag("Zombie") && this.CompareTag("meihuo"))
		{
			enemyZombie = collision.gameObject.GetComponent<Zombie>();
		}
		if (planting == null && meihuoZombie == null && enemyZombie == null)//如果都没有就不管了
		{
			return;
		}
		bool hitPlant = false;
		bool hitMeihuo = false;
		bool hitZombie = false;
		if (planting != null)
		{
			hitPlant = true;
		}
		if (meihuoZombie != null)
		{
			hitMeihuo = true;
		}
		if (enemyZombie != null)
		{
			hitZombie = true;
		}
		if (hitPlant)
		{
			if (planting.havePumTime > 0)
			{
				return;
			}
			if (planting.haveFlyTime > 0)
			{
				return;
			}
			// Plants sharing this unit's random 0/1 value are passed by.
			if(planting.shortNutNumber == this.shortNutNumber)
			{
				return;
			}
			// Colliders can touch across lanes, so only a target in the same lane counts.
			if(planting.y != line)
			{
				return;
			}
			if (planting.ID == 70 || planting.ID == 99)
			{
				return;
			}
			// Touching plant 78, plant 50 or a plant with haveKuanggongNut forces a tunnelling Id
			// 14/15 to surface on the next Update.
			if (planting.ID == 78 || planting.ID == 50 || planting.haveKuanggongNut > 0)
			{
				if (Id == 14 || Id == 15)
				{
					qiangzhichutu = true;
				}
			}
		}
		if (hitMeihuo)
		{
			if (meihuoZombie.line != line)
			{
				return;
			}
		}
		if (hitZombie)
		{
			if (enemyZombie.line != line)
			{
				return;
			}
		}
		Animator am;
		// Giants not already smashing, throwing or dead start a smash here. Update lands the blow
		// 1.7 s later on nowEat.
		if (collision.gameObject.CompareTag("LivePlant"))
		{
			if (Id == 23 || Id == 24 || Id == 25)
			{
				if (!this._jurenchuizhiwu && !this._jurenreng && !_die)
				{
					// A 1 in 3 chance of a groan, split evenly between the two clips.
					if (UnityEngine.Random.Range(0, 3) == 0)
					{
						AudioSource asmc23 = this.gameObject.GetComponent<AudioSource>();
						asmc23.clip = Resources.Load<UnityEngine.AudioClip>("音频/lowgroan");
						if (UnityEngine.Random.Range(0, 2) == 0)
						{
							asmc23.clip = Resources.Load<UnityEngine.AudioClip>("音频/lowgroan2");
						}
						asmc23.Play();
					}
					this._jurenchuizhiwu = true;
					this._jurenTime = 0;
					this._jurenTime2 = 0;
					this._jurenTime3 = 0;
					Animator animator = this.gameObject.GetComponent<Animator>();
					animator.CrossFade("anim_smash", 0.1f);
					animator.speed = 1;
					this.nowEat = collision.gameObject;
				}
			}
		}
		// Giants never vault, charge or eat, so their collision handling ends here.
		if (Id == 23 || Id == 24 || Id == 25)
		{
			return;//巨人从这里开始不会跨过植物
		}
		// Vaulting over a charmed unit is always blocked (daduan), so the unit lands in front of
		// it.
		if (collision.gameObject.CompareTag("meihuo"))//撑杆绕过魅惑
		{
			if (Id == 4 || Id == 5)
			{
				// Example: with maxZombieHp 270 the vault needs more than 75 HP.
				if (this.zhuangtai == 2 && ZombieHp > this.maxZombieHp * 0.277777f)
				{
					this.daduan = true;
					this.zhuangtai = 1;
					Animator animator = this.gameObject.GetComponent<Animator>();
					animator.speed = 1.35f;
					this.walkSpeed = 1.35f;
					animator.CrossFade("anim_jump", 0.1f);
					Transform childTransform = this.transform.Find("Circle");
					childTransform.gameObject.transform.localScale = new Vector3(0, 0, 0);
					StartCoroutine(chenggan());
					return;
				}
			}
		}
		if (hitPlant)
		{
			if (planting.shanHu)
			{
				return;
			}
			if (collision.gameObject.CompareTag("LivePlant"))
			{
				if (Id == 4 || Id == 5)
				{
					if (this.zhuangtai == 2 && this.ZombieHp > this.maxZombieHp * 0.277777f)
					{
						Planting planting1 = collision.gameObject.GetComponent<Planting>();
						// Tall targets set daduan, so chenggan lands the unit in place instead of
						// carrying it past.
						if (planting1.isTallNut || (planting1.ID == 103 && !planting1.normalBool) || planting1.haveTallNut > 0)
						{
							this.daduan = true;
						}
						this.zhuangtai = 1;
						Animator animator = this.gameObject.GetComponent<Animator>();
						animator.speed = 1.35f;
						this.walkSpeed = 1.35f;
						animator.CrossFade("anim_jump", 0.1f);
						Transform childTransform = this.transform.Find("Circle");
						childTransform.gameObject.transform.localScale = new Vector3(0, 0, 0);
						StartCoroutine(chenggan());
						return;
					}
				}
			}
			// Plant 96 is not eaten.
			if (planting.ID == 96)
			{
				return;
			}
		}
		// One-time hit for Id 3: 500 straight from the target's HP with no TakeDamage modifiers,
		// speed back to the 1.0–1.3 range and head and body sprites swapped. The return skips
		// eating on this step.
		if (collision.gameObject.CompareTag("LivePlant") && Id == 3 && !_zombieChufa && ZombieHp > this.maxZombieHp * 0.277777f)
		{
			var obj = Resources.Load<UnityEngine.GameObject>("效果/Pow");
			var vc = this.transform.position;
			vc.y += 1;
			vc.x -= 1;
			var newObject = UnityEngine.Object.Instantiate(obj);
			newObject.transform.position = vc;
			Destroy(newObject, 0.7f);
			this.walkSpeed = UnityEngine.Random.Range(1.0f, 1.3f);
			this.gameObject.GetComponent<Animator>().speed = this.walkSpeed;
			SpriteRenderer hadsr = this.transform.Find("ZOMBIE_HEAD").GetComponent<SpriteRenderer>();
			SpriteRenderer bodsr = this.transform.Find("ZOMBIE_BODY").GetComponent<SpriteRenderer>();
			hadsr.sprite = fjsh1;
			bodsr.sprite = fjsh2;
			this._zombieChufa = true;
			if(hitPlant)
			{
				planting.HP -= 500;
			}
			if(hitZombie)
			{
				enemyZombie.ZombieHp -= 500;
			}
			if (hitMeihuo)
			{
				meihuoZombie.ZombieHp -= 500;
			}
			return;
		}
		// Continues the current meal only with the same collider, enough HP, state 0 and no
		// freeze. Resetting _pengTime keeps HuiWalk from ending the meal.
		if (nowEat == collision.gameObject && isPeng && this.ZombieHp > this.maxZombieHp * 0.277777f && zhuangtai == 0 && iceMaxTime <= 0)
		{
			_pengTime = 0;
			_eatTime += Time.deltaTime;
			_eatTime2 += Time.deltaTime;
			if (hitPlant)
			{
				if (planting.ID == 138)
				{
					if (planting.wudiTime <= 0.5f)
					{
						planting.wudiTime = 0.5f;
					}
				}
			}
			// Slow or poison doubles both intervals, which halves bite damage per second.
			float hahas = 1;
			if (iceTime > 0 || DuTime > 0)
			{
				hahas = 2;
			}
			// Called from the physics step, so Time.deltaTime here is the fixed step. At 0.02 s
			// that means one bite every two steps, or 4 × 25 = 100 damage per second at default
			// values.
			float first = 0.04f * hahas;
			float second = 0.6f * hahas;
			//判断需不需要改变啃的速度
			if (Id == 7 || Id == 8)//好像是戴报纸的速度
			{
				if (twoDefHp <= 0)
				{
					second = 0.15f * hahas;
				}
			}
			if (Id == 27 && twoDefHp <= 0)
			{
				second = 0.74f * hahas;
			}
			//计算周期时间
			if (_eatTime >= first)
			{
				if (hitPlant)//如果是植物类
				{
					if (planting.zhuangTai == 1) { return; }//休眠状态的植物不啃
				}
				// Example: once its paper is gone, Id 8 bites 9 per 0.04 s, about 225 per second,
				// while paperless Id 7 bites 3.
				int zhuanyi = 4;//此2种僵死和报纸1次可以吃掉9点血
				if (Id == 8 || Id == 27)
				{
					if (twoDefHp <= 0)
					{
						zhuanyi = 9;
					}
				}
				if (Id == 7 && twoDefHp <= 0)
				{
					zhuanyi = 3;
				}
				if (hitPlant)//如果是植物类
				{
					// Biting plant 103 keeps the eater slowed for at least 2 s.
					if (planting.ID == 103 && iceTime <= 2) { iceTime = 2; }
				}
				if (hitPlant)//如果是植物类
				{
					// Plant damage skips TakeDamage and goes straight to HP, but not while the
					// plant is invulnerable.
					if (planting.wudiTime <= 0)
					{
						planting.HP -= zhuanyi;
					}
				}
				if (hitMeihuo)//如果是魅惑类
				{
					if (meihuoZombie.WudiTime <= 0)
					{
						// damageState 1 skips second armor, and light false stops the flash.
						meihuoZombie.TakeDamage(zhuanyi, 1, false);
					}
				}
				if (hitZombie)//如果是魅惑类
				{
					if (enemyZombie.WudiTime <= 0)
					{
						enemyZombie.TakeDamage(zhuanyi, 1, false);
					}
				}
				// 重置计时器
				_eatTime = 0f;
			}
			// Every `second` seconds: flash the plant, maybe play a chomp and take thorn damage.
			if (_eatTime2 >= second)
			{
				_eatTime2 = 0;

				if (hitPlant)//如果是植物类
				{
					GameObject targetObject = collision.gameObject;
					PlantMaterial sina = targetObject.GetComponent<PlantMaterial>();
					sina.StartFlash2();
				}
				// The count check lets at most ten chomp players exist at once; each is destroyed
				// after 1.5 s.
				if (GameObject.FindGameObjectsWithTag("ZombieEatAudio").Length <= 9)
				{
					int suijia = UnityEngine.Random.Range(1, 3);
					var obju = GameObject.Find("ausioPlayer");
					GameObject newObject = Instantiate(obju, transform.position, Quaternion.identity);
					newObject.tag = "ZombieEatAudio";
					var obj = Resources.Load<UnityEngine.AudioClip>("音频/chomp");
					if (suijia == 2)
					{
						obj = Resources.Load<UnityEngine.AudioClip>("音频/chomp2");
					}
					AudioSource audioSource = newObject.GetComponent<AudioSource>();
					audioSource.clip = obj;
					audioSource.pitch = UnityEngine.Random.Range(0.9f, 1.1f);
					audioSource.Play();
					Destroy(newObject, 1.5f);
				}
				if (hitPlant)//如果是植物类
				{
					//对植物反伤：
					if (planting.ID == 2)//地刺
					{
						// Thorn damage goes through TakeDamage, so busy, invulnerability and
						// difficulty rules apply to it.
						TakeDamage(15, 0);
					}
					if (planting.ID == 50)//地刺王
					{
						TakeDamage(20, 0);
					}
					if (planting.ID == 124)//无间尖刺
					{
						TakeDamage(270, 0);
					}
					if (planting.ID == 138)//讨薪者误留
					{
						TakeDamage(40, 0);
					}
				}
			}
			return;
		}
		// A new meal starts only from state 0, above 27.7777% HP, not already eating and with a
		// running animator. An Id 3 that has not charged does not eat.
		am = this.GetComponent<Animator>();
		//判断生命值以上，是否碰撞状态，是否啃食状态，是否动画开启
		if (ZombieHp > this.maxZombieHp * 0.277777f && zhuangtai == 0 && !this.isPeng && am.enabled)
		{
			if (Id == 3 && !_zombieChufa)
			{
				return;
			}
			if (this.isMeihuo)
			{
				// A charmed eater is locked in x while eating; ExitEat removes the lock.
				this.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionX;
			}
			nowEat = collision.gameObject;
			if (hitPlant)//如果是植物类
			{
				if (planting.ID == 91)
				{
					// Each new meal on plant 91 adds 10 sun charges, which TakeDamage then spends
					// one per hit.
					this.sunCishu += 10;
				}
			}
			this._pengTime = 0;
			this.isPeng = true;
			// While the shield is up, Ids 11/12 show their outer arm to eat; ExitEat hides it
			// again.
			if (Id == 11 || Id == 12)//读报路障 看手机路障
			{
				if (this.twoDefHp > 0)
				{
					this.transform.Find("ZOMBIE_OUTERARM_UPPER").gameObject.SetActive(true);
					this.transform.Find("ZOMBIE_OUTERARM_LOWER").gameObject.SetActive(true);
				}
			}
			//动画
			StartCoroutine(enterEat(am));
		}
	}
	/// <summary>
	/// Sets the animator speed back after freeze, slow or poison ends. Walking uses walkSpeed, and
	/// eating uses fixed rates: 2.7 by default, 1.9 for Ids 4/5/14/15/29 and 7 for paperless Ids
	/// 7/8. A full freeze still running returns early.
	/// </summary>
	void huifuSpeed(Animator am)
	{
		if (this._jurenreng && Id != 16)
		{
			am.speed = 1.5f;
		}
		if (this.iceMaxTime > 0)
		{
			return;
		}
		am.speed = this.walkSpeed;
		if (Id == 23 || Id == 24 || Id == 25)
		{
			if(ZombieHp <= 0 || _die)
			{
				am.speed = 1;
			}
		}
		// Later checks win: Id 5 gets 2.7 and then 1.9.
		if (this.isPeng)
		{
			if (Id != 4)
			{
				am.speed = 2.7f;
			}
			if (Id == 14 || Id == 15 || Id == 29)
			{
				am.speed = 1.9f;
			}
			if (Id == 4 || Id == 5)
			{
				am.speed = 1.9f;
			}
			if (Id == 7 || Id == 8)
			{
				if (twoDefHp <= 0)
				{
					am.speed = 7;
				}
			}
		}
	}
	/// <summary>
	/// Puts display units tagged daijiZombie into an idle pose. Update calls it every frame, and
	/// _daiji stops Id 16's one-time anim_eat from replaying. Bengji Ids only hide their
	/// BungeeTarget.
	/// </summary>
	public static void setDaijiZombieAm(Zombie zombie)
	{
		if (zombie.Id == 20 || zombie.Id == 22)
		{
			zombie.transform.Find("BungeeTarget").gameObject.SetActive(false);
			zombie._daiji = true;
			return;
		}
		Animator animator = zombie.gameObject.GetComponent<Animator>();
		if (zombie.Id == 23 || zombie.Id == 24 || zombie.Id == 25)//待机
		{
			animator.Play("anim_idle1");
			animator.speed = zombie.walkSpeed;
			return;
		}
		// Id 16 plays anim_eat once and then keeps it, since both idle branches below exclude Id
		// 16.
		if (zombie.Id == 16 && !zombie._daiji)
		{
			animator.Play("anim_eat");
		}
		zombie._daiji = true;
		if (zombie.Id == 18 || zombie.Id == 19)
		{
			animator.Play("anim_idle");
			animator.speed = UnityEngine.Random.Range(1.3f, 1.68f);
			return;
		}
		if (zombie._walkAnim == 0 && zombie.Id != 16 && !zombie.isMubei)
		{
			animator.Play("anim_idle1");
			animator.speed = zombie.walkSpeed;
		}
		if (zombie._walkAnim == 1 && zombie.Id != 16)
		{
			animator.Play("anim_idle2");
			animator.speed = zombie.walkSpeed;
		}
		if (zombie.Id == 4 || zombie.Id == 5)//这里冲浪待机速度慢一点
		{
			animator.speed = UnityEngine.Random.Range(1.0f, 1.2f);
		}
	}
	/// <summary>
	/// Retreat or grab. It plays idle or grab on the body animator, takes at most one plant from
	/// the target cell, lifts it and this unit 10 units over 1 s, and destroys this unit when its
	/// lift ends.
	/// </summary>
	IEnumerator bengjixie()
	{
		Animator am = this.transform.Find("body").GetComponent<Animator>();
		if (this._bengjiFang)
		{
			am.CrossFade("anim_idle", 0.25f);
			am.speed = 1.8f;
		}
		else
		{
			am.CrossFade("anim_grab", 0.25f);
			am.speed = 1.8f;
		}
		// Plants in cell (bengjiX, bengjiY).
		GameObject[] plants = gezi.GetGeziPlant(bengjiX, bengjiY);//获取指定位置的植物
		if (!_bengjiFang2)
		{
			yield return new WaitForSeconds(0.6f);
		}
		// Once untagged, the unit is no longer found by tag searches for targets.
		this.tag = "Untagged";
		if (plants.Length != 0 && !_bengjiFang)
		{
			foreach (GameObject item in plants)
			{
				if (item != null)
				{
					Planting p = item.GetComponent<Planting>();
					// Potted plants are skipped, and _bengjiNaone limits the grab to the first
					// eligible plant.
					if (!p.potHavePlant && !this._bengjiNaone)
					{
						this._bengjiNaone = true;
						p.bengjiNa = true;
						// Lane 6 is outside 0–4, so lane comparisons elsewhere no longer match the
						// lifted plant.
						p.y = 6;
						item.transform.DOMoveY(10, 1).SetRelative().SetEase(Ease.OutQuad).OnComplete(() =>
						{
							if (p.ID == 124)//无间尖刺直接杀本轮
							{
								p.miaoshaquanchang();
							}
							this.transform.DOKill(); ;
						});
					}
				}
			}
		}
		this.transform.DOMoveY(10, 1).SetRelative().SetEase(Ease.OutQuad).OnComplete(() =>
		{
			this.transform.DOKill();
			Destroy(this.gameObject);
		});
		yield return new WaitForSeconds(3); 
		foreach (GameObject item in plants)
		{
			if (item != null && item.GetComponent<Planting>().bengjiNa)
			{
				Destroy(item);
			}
		}
		yield return new WaitForSeconds(4);
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Switches sides once and returns true on success; it returns false if already charmed or if
	/// notmeihuo is set. The unit is mirrored, moved 0.8 left, re-tagged and re-layered, made
	/// non-kinematic and given a collider 20% as tall. For an Id 14 that has not surfaced, the
	/// extra flip and +0.8 cancel the mirror and the shift, so it keeps its scale and position.
	/// </summary>
	[ContextMenu("执行魅惑")]
	public bool meihuo()
	{
		if (this.isMeihuo)
		{
			return false;
		}
		if (this.notmeihuo)
		{
			return false;
		}
		this.isMeihuo = true;
		if (Id == 14)
		{
			if (!this.qiangzhichutu)
			{
				this.transform.localScale = new Vector3(-this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
				this.transform.position = new Vector3(this.transform.position.x + 0.8f, this.transform.position.y, this.transform.position.z);
			}
		}
		this.transform.localScale = new Vector3(-this.transform.localScale.x, this.transform.localScale.y, this.transform.localScale.z);
		this.gameObject.tag = "meihuo";
		this.gameObject.layer = LayerMask.NameToLayer("meihuo");
		// Charmed units ignore collisions with other units on the meihuo layer.
		this.GetComponent<Rigidbody>().excludeLayers = 1 << LayerMask.NameToLayer("meihuo");
		this.GetComponent<Rigidbody>().isKinematic = false;
		this.transform.position = new Vector3(this.transform.position.x - 0.8f, this.transform.position.y, this.transform.position.z);
		BoxCollider bom = this.GetComponent<BoxCollider>();
		// Height becomes 20% and the center y halves, so a box of height 2 centered at 1 becomes
		// height 0.4 centered at 0.5.
		bom.size = new Vector3(bom.size.x, bom.size.y * 0.2f, bom.size.z);
		bom.center = new Vector3(bom.center.x, bom.center.y * 0.5f, bom.center.z);
		return true;
	}
	/// <summary>
	/// Order each frame: pin mubei, off-screen cleanup, electric trigger, then freeze, slow,
	/// poison, charm and invulnerability tints. After that, units tagged guanshang or daijiZombie
	/// stop. The rest go on to tunnelling, abilities, the giant throw and smash, the shield aura,
	/// armor stages, headless drain, head loss, arm loss and death.
	/// </summary>
	void Update()
	{
		if (this.isMubei)
		{
			this.transform.position = this.iceVc2;
		}
		if (this.isMubei)
		{
			return;
		}
		//大于5的话撑竿爆炸旋转消失
		if (this.transform.position.y > 5 && this.transform.position.x < -5)
		{
			// Units carried above y 5 and past x -5 are removed.
			Destroy(this.gameObject);
		}
		// A headless Id 8 past x -4.8 drops to 2 HP, so the drain ends it about 0.1 s later.
		if (Id == 8 && falseDie == true)
		{
			if (this.transform.position.x < -4.8 && ZombieHp >= 3)
			{
				ZombieHp = 2;
			}
		}
		if (_jurenreng && Id != 16)
		{
			this.GetComponent<Animator>().speed = 1.5f;
		}
		this.trueLiveTime += Time.deltaTime;
		// _elcEnter makes one haveElc produce one effect and one elcOn run.
		if (this.haveElc && !_elcEnter)
		{
			this._elcEnter = true;
			var um = Resources.Load<GameObject>("效果/elcEffect");
			GameObject yuhun = UnityEngine.Object.Instantiate(um, this.transform.position, UnityEngine.Quaternion.identity);
			yuhun.transform.SetParent(this.transform);
			yuhun.transform.localPosition = new Vector3(-0.090f, 0.580f, 0.030f);////电击的特效动画在这里
			yuhun.transform.localScale = new Vector3(0.5643978f, 0.59815764f, 0.56f);
			Destroy(yuhun, 5);
			StartCoroutine(elcOn());
		}

		// Reapplied every frame, because the later tint blocks would otherwise overwrite it.
		if (sunCishu > 0)//黄色显示
		{
			Color color = new Color();
			color.r = 1f;
			color.g = 1f;
			color.b = 0.1f;
			color.a = 1;
			this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
		}
		// Freeze is cancelled while headless or dead, during a throw, for bengji Ids, and for Ids
		// 17/18/7/8 while busy.
		if (this.iceMaxTime > 0)
		{
			if (this.falseDie || this._die)
			{
				this.iceMaxTime = 0;
			}
			if (this._jurenreng && Id != 16)
			{
				iceMaxTime = 0;
			}
			if(Id == 20 || Id == 22)//蹦极鬼
			{
				this.iceMaxTime = 0;
			}
			if(Id ==17 || Id == 18 || Id == 7 || Id == 8)//刮三指 铁公三 读报三 僵尸二 
			{
				if(this.zhuangtai == 1)
				{
					this.iceMaxTime = 0;
				}
			}
			iceMaxTime -= Time.deltaTime;
			Animator animator = this.gameObject.GetComponent<Animator>();
			if (Id == 20 || Id == 22)//蹦极鬼
			{
				animator = this.transform.Find("body").GetComponent<Animator>();
			}
			// On thaw: remove the ice child, show a pooled IceStop effect for 0.6 s, restore speed
			// and reset the body and first-armor tint to white.
			if (this.iceMaxTime <= 0)
			{
				this.iceMaxTime = 0;
				if (this._haveIce)
				{
					this._haveIce = false;
					Transform childTransform = this.transform.Find("冰(Clone)");
					if (childTransform != null)
					{
						Destroy(childTransform.gameObject);
					}
				}
				Vector3 vcPeaMusic = this.transform.position;
				vcPeaMusic.x -= 0.23f;
				vcPeaMusic.y += 1.2f;
				// ObjectPool.Recycle returns the effect to the pool instead of destroying it.
				GameObject Obj = ObjectPool.Instantiate(Resources.Load<GameObject>("效果/IceStop"));
				Obj.transform.position = vcPeaMusic;
				ObjectPool.Recycle(Obj.gameObject, 0.6f);
				this.huifuSpeed(animator);
				Color color = new Color();
				color.r = 1f;
				color.g = 1f;
				color.b = 1f;
				color.a = 1;
				this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
				if (this.oneDefHp > 0)
				{
					this.fangju1.GetComponent<PlantMaterial>().SetColor(color);
				}
			}
			// iceVc is captured only on the first frozen frame; after that the position is reset
			// to it every frame.
			if (this.iceMaxTime > 0)
			{
				if (!this._haveIce)
				{
					this._haveIce = true;
					this.iceVc = this.transform.position;
					var um = Resources.Load<GameObject>("效果/冰");
					GameObject yuhun = UnityEngine.Object.Instantiate(um, this.transform.position, UnityEngine.Quaternion.identity);
					yuhun.transform.SetParent(this.transform);
					yuhun.transform.localPosition = new Vector3(-0.035f, 0.514f, 0.000f);
					yuhun.transform.localRotation = UnityEngine.Quaternion.identity;
					yuhun.transform.localScale = new Vector3(0.1881275f, 0.1881275f, 0.1881275f);
				}
				if (!this._keyidong)
				{
					this.transform.position = iceVc;
				}
				animator.speed = 0;
				Color color = new Color();
				color.r = 0f;
				color.g = 0.5f;
				color.b = 1f;
				color.a = 1;
				this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
				if (this.oneDefHp > 0)
				{
					this.fangju1.GetComponent<PlantMaterial>().SetColor(color);
				}
			}
		}
		// Slow counts down only with no poison and no freeze, so poison and freeze pause it.
		if (this.iceTime > 0 && this.DuTime <= 0 && this.iceMaxTime <= 0)
		{
			if (this.falseDie)
			{
				iceTime = 0;
			}
			if (this._die)
			{
				iceTime = 0;
			}
			iceTime -= Time.deltaTime;
			Animator animator = this.gameObject.GetComponent<Animator>();
			if (Id == 4 || Id == 5)//撑类在跳状态下提前结束冰冻
			{
				if (this.zhuangtai == 1)
				{
					iceTime = 0;
				}
			}
			if (_jurenreng && Id != 16)
			{
				iceTime = 0;
			}
			if (_jurenreng && Id != 16)
			{
				iceTime = 0;
			}
			if (Id == 20 || Id == 22)//蹦极鬼
			{
				animator = this.transform.Find("body").GetComponent<Animator>();
			}
			// Below 20 HP the slow ends at once.
			if (iceTime <= 0 || ZombieHp < 20)
			{
				huifuSpeed(animator);
				iceTime = 0;
				Color color = new Color();
				color.r = 1f;
				color.g = 1f;
				color.b = 1f;
				color.a = 1;
				this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
				if (this.oneDefHp > 0)
				{
					this.fangju1.GetComponent<PlantMaterial>().SetColor(color);
				}
			}
			if (iceTime > 0)
			{
				if (this.falseDie)
				{
					return;
				}
				// Half the walk rate, and half the eating rates from huifuSpeed (2.7 to 1.35, 1.9
				// to 0.95). A smashing giant uses 0.5.
				animator.speed = walkSpeed / 2;
				if (Id == 23 || Id == 24 || Id == 25)
				{
					if (_jurenchuizhiwu)
					{
						animator.speed = 0.5f;
					}
				}
				// Later checks win: Id 4 and a busy Id 5 end at 1.35.
				if (this.isPeng)
				{
					if (Id != 4)
					{
						animator.speed = 1.35f;
					}
					if (Id == 14 || Id == 15 || Id == 29)
					{
						animator.speed = 0.95f;
					}
					if (Id == 4 || Id == 5)
					{
						animator.speed = 0.95f;
					}
					if (Id == 4 || (Id == 5 && zhuangtai == 1))
					{
						animator.speed = 1.35f;
					}
				}
				Color color = new Color();
				color.r = 0f;
				color.g = 0.5f;
				color.b = 1f;
				color.a = 1;
				this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
				if (this.oneDefHp > 0)
				{
					this.fangju1.GetComponent<PlantMaterial>().SetColor(color);
				}
			}
		}
		// Runs while DuTime is not negative. Each pass lowers it, so once it runs out it goes
		// below zero and the block stops until poison is applied again.
		if (this.DuTime >= 0)
		{
			if (this.falseDie)
			{
				DuTime = 0;
			}
			if (this._die)
			{
				DuTime = 0;
			}
			// Tick timer for poison damage; it does not advance while headless.
			if (!this.falseDie)
			{
				_duBoomTime += Time.deltaTime;
			}
			DuTime -= Time.deltaTime;
			Animator animator = this.gameObject.GetComponent<Animator>();
			if (Id == 4 || Id == 5)
			{
				if (this.zhuangtai == 1)
				{
					DuTime = 0;
				}
			}
			if (_jurenreng && Id != 16)
			{
				DuTime = 0;
				animator.speed = 1.5f;
			}
			if (Id == 20 || Id == 22)//蹦极鬼
			{
				animator = this.transform.Find("body").GetComponent<Animator>();
			}
			// Example: DuTime 3 gives about three ticks of 15 (45 damage before difficulty
			// doubling), and the ticks skip second armor.
			if (_duBoomTime > 1)
			{
				_duBoomTime = 0;
				this.TakeDamage(15, 1);
			}
			// Ending poison also clears any slow and restores speed and tint.
			if (DuTime <= 0 || this.ZombieHp < 20)
			{
				huifuSpeed(animator);
				iceTime = 0;
				Color color = new Color();
				color.r = 1f;
				color.g = 1f;
				color.b = 1f;
				color.a = 1;
				this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
				if (this.oneDefHp > 0)
				{
					this.fangju1.GetComponent<PlantMaterial>().SetColor(color);
				}
			}
			// Halved speed applies only without a full freeze, but the poison tint is set either
			// way.
			if (DuTime > 0 && !this.falseDie)
			{
				if (this.iceMaxTime <= 0)
				{
					animator.speed = walkSpeed / 2;
					if (Id == 23 || Id == 24 || Id == 25)
					{
						if (_jurenchuizhiwu)
						{
							animator.speed = 0.5f;
						}
					}
					if (this.isPeng)
					{
						if (Id != 4)
						{
							animator.speed = 1.35f;
						}
						if (Id == 14 || Id == 15 || Id == 29)
						{
							animator.speed = 0.95f;
						}
						if (Id == 4 || Id == 5)
						{
							animator.speed = 0.95f;
						}
						if (Id == 4 || (Id == 5 && zhuangtai == 1))
						{
							animator.speed = 1.35f;
						}
					}
				}
				
				Color color = new Color();
				color.r = 1f;
				color.g = 0.2f;
				color.b = 0.8f;
				color.a = 1;
				this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
				if (this.oneDefHp > 0)
				{
					this.fangju1.GetComponent<PlantMaterial>().SetColor(color);
				}
			}
		}
		// Charm tint is set after the status tints, so it overrides them each frame.
		if (this.isMeihuo)
		{
			Color color = new Color();
			color.r = 1f;
			color.g = 0.7f;
			color.b = 1f;
			color.a = 1;
			this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
		}
		// Counts down invulnerability. On the frame it expires the tint resets to white; while it
		// lasts the tint is gold.
		if (WudiTime > 0)
		{
			WudiTime -= Time.deltaTime;
			if (WudiTime <= 0)
			{
				WudiTime = 0;
				Color color = new Color();
				color.r = 1f;
				color.g = 1f;
				color.b = 1f;
				color.a = 1;
				this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
				if (this.oneDefHp > 0)
				{
					this.fangju1.GetComponent<PlantMaterial>().SetColor(color);
				}
			}
			if (WudiTime > 0)
			{
				Color color = new Color();
				color.r = 1f;
				color.g = 0.75f;
				color.b = 0;
				color.a = 1;
				this.gameObject.GetComponent<PlantMaterial>().SetColor(color);
				if (this.oneDefHp > 0)
				{
					this.fangju1.GetComponent<PlantMaterial>().SetColor(color);
				}
			}
		}
		// Everything after this (movement, abilities, armor, death) is skipped for cutscene and
		// display units.
		if (this.CompareTag("guanshang"))
		{
			return;
		}
		if (this.CompareTag("daijiZombie"))
		{
			setDaijiZombieAm(this.GetComponent<Zombie>());
			return;
		}
		// A charmed Id 14 walks right and is removed once it passes x 11.5.
		if (Id == 14 && this.transform.position.x > 11.5f)//如果是矿工到达太远处，直接消失
		{
			Destroy(this.gameObject);
			return;
		}
		if (Id == 14 || Id == 15)//矿工额外属性：掉
		{
			// While tunnelling (state 1), Ids 14/15 move left at 0.6 units per second until they
			// surface.
			if (zhuangtai == 1 && !_teshuZhuangtai)//向左移动
			{
				this.transform.Translate(Vector3.left * 0.6f * Time.deltaTime, Space.World);
				// The "||" binds last: Id 14 surfaces below x -3.3, Id 15 below x 3, and any
				// forced unit surfaces at once.
				if (this.transform.position.x < -3.3 && Id == 14 || qiangzhichutu)//退出截断
				{
					_teshuZhuangtai = true;
					StartCoroutine(chutu());
				}
				else if (this.transform.position.x < 3 && Id == 15 || qiangzhichutu)
				{
					_teshuZhuangtai = true;
					StartCoroutine(chutu());
				}
			}
		}
		// Abilities tick only without a full freeze. Slowed units add half time, so 1 s of slow
		// adds 0.5 to _shuxingTime.
		if (iceMaxTime <= 0)
		{
			this._shuxingTime += Time.deltaTime;
			if (iceTime > 0)
			{
				// Adding deltaTime and then subtracting half of it gives the half rate.
				this._shuxingTime -= Time.deltaTime / 2;
			}
			if (Id == 5)
			{
				shewandou();
			}
			if (Id == 33)
			{
				shewandouCoin();
			}
			if (Id == 32)
			{
				shewandouJi();
			}
			if (Id == 13 || (Id == 28 && !isMeihuo))
			{
				shewandou2();
			}
			if (Id == 17)//刮刮三指添加小车
			{
				shewandou3();
			}
			if (Id == 18 || Id == 19)//鲨鱼小丑
			{
				shewandou4();
			}
			if (Id == 27 && !isMeihuo)//弥鹿鬼释放小鬼
			{
				shewandou5();
			}
			if (Id == 20)
			{
				float huatime = 8;
				if (_bengjiFang)//如果是魅惑 就缩短释放时间
				{
					huatime = 2.65f;
				}
				if (_shuxingTime > huatime)
				{
					// The -900 sentinel means about 900 s would have to pass before it triggers
					// again, so the release fires once.
					_shuxingTime = -900;
					StartCoroutine(bengjixie());
				}
			}
			if (Id == 30)
			{
				emozombie();
			}
			if (Id == 31)
			{
				emozombie2();
			}
		}
		// Giant throw timeline on the throw clocks: the imp is thrown at 1.48 s, the carried imp
		// parts are hidden and walking resumes at 1.7 s, and the throw ends at 1.8 s. Slow or
		// poison halves the rate, and a freeze pauses it.
		if (Id == 23 || Id == 24 || Id == 25)
		{
			if (this._jurenreng && iceMaxTime <= 0 && !this._die)
			{
				this._jurenchuizhiwu = false;
				float d = Time.deltaTime;
				if (iceTime > 0 || DuTime > 0)
				{
					d = Time.deltaTime / 2;
				}
				this._jurenrengTime += d;
				this._jurenrengTime2 += d;
				this._jurenrengTime3 += d;
				if (_jurenrengTime > 1.48f)
				{
					GameObject Obj = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
					Obj.tag = "ZombieAudio";
					var obj = Resources.Load<UnityEngine.AudioClip>("音频/imp");
					if (UnityEngine.Random.Range(0, 2) == 0)
					{
						obj = Resources.Load<UnityEngine.AudioClip>("音频/imp2");
					}
					AudioSource audioSource = Obj.GetComponent<AudioSource>();
					audioSource.clip = obj;
					audioSource.Play();
					Destroy(Obj, 3);
					// Sentinel so the throw happens once per _jurenreng cycle.
					_jurenrengTime = -900;
					var spawnPos = this.gameObject.transform.position;
					spawnPos.x += -3.2f;
					spawnPos.y += 1.3f;
					// pea is the prefab for whatever this Id spawns; here it is a unit.
					GameObject itob = UnityEngine.Object.Instantiate(pea, spawnPos, UnityEngine.Quaternion.identity);

					var zb = itob.GetComponent<Zombie>();
					zb.line = line;
					// During the flight the "kuanggong" tag and meihuo layer keep the thrown unit
					// out of Zombie searches and collisions, and its HP is fixed at 270 before its
					// own Start multiplies it.
					zb.tag = "kuanggong";
					zb._jurenreng = true;
					zb.gameObject.layer = LayerMask.NameToLayer("meihuo");
					zb.ZombieHp = 270;
					zb.maxZombieHp = 270;
					// The landing x is a world position chosen from where the thrower stands, and
					// later checks override earlier ones. Thrower at x 5: -2 to 2. At 7: -0.3 to
					// 2. At 4: -2 to 0. At 3: -2 to -1.7.
					Vector3 endtz = new Vector3(UnityEngine.Random.Range(-2f, 2f), transform.position.y, 0);
					if (this.transform.position.x > 6.4)
					{
						endtz = new Vector3(UnityEngine.Random.Range(-0.3f, 2), transform.position.y, 0);
					}
					if (this.transform.position.x < 4.21)
					{
						endtz = new Vector3(UnityEngine.Random.Range(-2f, 0), transform.position.y, 0);
					}
					if (this.transform.position.x < 3.5)
					{

						endtz = new Vector3(UnityEngine.Random.Range(-2f, -1.7f), transform.position.y, 0);
					}
					// One jump of height 2 over 1 s; on landing the unit becomes a normal "Zombie"
					// again.
					itob.transform.DOJump(endtz, 2, 1, 1).SetEase(Ease.OutQuad).OnComplete(() =>//巨人扔出来的小鬼
					{
						zb.tag = "Zombie";
						zb.gameObject.layer = LayerMask.NameToLayer("Zombie");
						this.transform.DOKill();
					});
					// The thrown unit gets the lane sorting formula used by the other spawns.
					main.lineZombieCount[line]++;
					zb.SetSortingOrder((2 * line + 1) * 100 + main.lineZombieCount[line]);
				}
				// The imp parts are hidden only after it has been thrown.
				if (_jurenrengTime2 > 1.7f)
				{
					this.transform.Find("ZOMBIE_IMP_ARM1(Zombie_imp_innerarm_upper)").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_INNERLEG_LOWER").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_INNERLEG_FOOT").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_INNERLEG_UPPER").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_OUTERLEG_FOOT").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_OUTERLEG_LOWER").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_OUTERLEG_UPPER").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_BODY2").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_BODY1").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_HEAD").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_JAW").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_ARM2(Zombie_imp_innerarm_lower)").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_ARM1(Zombie_imp_outerarm_upper)").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_ARM2(Zombie_imp_outerarm_lower)").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_ARM2(Zombie_imp_innerarm_lower)").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_GARGANTUAR_WHITEROPE").gameObject.SetActive(false);
					Animator animator = this.gameObject.GetComponent<Animator>();
					animator.speed = this.walkSpeed;
					animator.CrossFade("anim_walk", 0.1f);
					_jurenrengTime2 = -900;
				}
				// From here the giant can start a smash again, because OnCollisionStay checks
				// !_jurenreng.
				if (_jurenrengTime3 > 1.8f)
				{
					_jurenreng = false;
					if (Id != 25)
					{
						this.GetComponent<Animator>().speed = walkSpeed;
					}
					_jurenrengTime3 = -900;
				}
			}
		}
		// Smash timeline: at 1.7 s comes the impact (shake, thump, Id 25 area damage, heavy damage
		// to nowEat), at 2.6 s walking resumes, and at 2.7 s a new smash is allowed.
		if (Id == 23 || Id == 24 || Id == 25)//巨人砸植物
		{
			if (this._jurenchuizhiwu && iceMaxTime <= 0 && !this._die)
			{
				float d = Time.deltaTime;
				if (iceTime > 0 || DuTime > 0)
				{
					d = Time.deltaTime / 2;
				}
				this._jurenTime += d;
				this._jurenTime2 += d;
				this._jurenTime3 += d;
				if (_jurenTime > 1.7f)
				{
					main.StartShake(0.15f, 0.05f, 2);
					var obj = Resources.Load<UnityEngine.AudioClip>("音频/gargantuar_thump");
					GameObject newObject = Instantiate(GameObject.Find("ausioPlayer"));
					newObject.transform.position = transform.position;
					newObject.tag = "ZombieAudio";
					AudioSource audioSource = newObject.GetComponent<AudioSource>();
					audioSource.clip = obj;
					audioSource.Play();
					Destroy(newObject, 3);
					if (Id == 25)//哄
					{
						// Id 25 hits plants in its lane and the lanes on each side, from 3.6 left
						// to 0.9 right of itself. Plant 64, potted plants, invulnerable plants and
						// dontBoom plants are skipped.
						var plants = GameObject.FindGameObjectsWithTag("LivePlant");
						foreach (GameObject lb in plants)
						{
							Planting plantd = lb.GetComponent<Planting>();
							if (plantd.y == line || plantd.y == line + 1 || plantd.y == line - 1)
							{
								if(plantd.ID != 64)
								{
									if (!plantd.potHavePlant)//不能被炸花盆
									{
										if(lb.transform.position.x < this.transform.position.x + 0.9 && lb.transform.position.x > this.transform.position.x - 3.6)
										{
											if (plantd.wudiTime <= 0)
											{
												if (!plantd.dontBoom)
												{
													// Damage goes straight to HP, so plant-side damage
													// modifiers do not apply.
													int finalHurt = 1800;
													//判断爆炸类
													if (plantd.boomTime > 0.2f)
													{
														finalHurt = 0;//,如果是爆炸种植物，伤害置零，如果还是活着那就自爆
													}
													if (plantd.ID == 138)//讨薪者免疫伤害并增加无敌时间
													{
														finalHurt = 0;
														if(plantd.wudiTime <= 1)
														{
															plantd.wudiTime++;
														}
													}
													if (plantd.boomTime > 0.2f && plantd.ID == 107)
													{
														finalHurt = 10;
														plantd.BoomAll(true, 50, 2.69f, 1.9f);
													}
													plantd.HP -= finalHurt;
												}
											}
										}
									}
								}
							}
						}
						Vector3 vcsina = this.gameObject.transform.position;
						vcsina.x -= 0.5f;
						vcsina.y += 1.2f;
						Instantiate(vanishEffect, vcsina, UnityEngine.Quaternion.identity);
					}
					// nowEat is the plant that started the smash. It takes 3000 unless protected,
					// and plant 138 gains 1 s of invulnerability, up to 2 s.
					if (nowEat != null)
					{
						Planting planting34 = nowEat.GetComponent<Planting>();
						if (!planting34.potHavePlant)//不能被炸花盆
						{
							if (planting34.wudiTime <= 0)
							{
								if (!planting34.dontBoom)
								{
									if (planting34.ID != 138)//讨薪
									{
										planting34.HP -= 3000;
									}
								}
							}
						}
						if (planting34.ID == 138)
						{
							if (planting34.wudiTime <= 1)
							{
								planting34.wudiTime++;
							}
						}
					}
					// Sentinel so the impact lands once per smash.
					_jurenTime = -900;
				}
				if (_jurenTime2 > 2.6f)//动画
				{
					Animator animator = this.gameObject.GetComponent<Animator>();
					animator.speed = this.walkSpeed;
					animator.CrossFade("anim_walk", 0.1f);
					_jurenTime2 = -900;
				}
				if (_jurenTime3 > 2.7f)//规则
				{
					_jurenchuizhiwu = false;
					_jurenTime3 = -900;
				}
			}
		}
		// Shield aura while the second armor lasts: 0.33 s of invulnerability, refreshed each
		// frame, so it lapses about a third of a second after the shield breaks or the unit dies.
		if(Id == 12 && !this.falseDie && this.twoDefHp > 0)//橄榄球保护
		{
			if (this.isMeihuo)
			{
				// Charmed: protects plants and charmed units in its lane at or left of it.
				GameObject[] plants = GameObject.FindGameObjectsWithTag("LivePlant");
				for (int i = 0; i < plants.Length; i++)
				{
					Planting plant = plants[i].GetComponent<Planting>();
					if (plants[i].transform.position.x <= this.transform.position.x && plant.y == line && plants[i] != this.gameObject)
					{
						plant.wudiTime = 0.33f;
					}
				}
				GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
				for (int i = 0; i < zombies.Length; i++)
				{
					Zombie zombie = zombies[i].GetComponent<Zombie>();
					if (zombies[i].transform.position.x <= this.transform.position.x && zombie.line == line && zombies[i] != this.gameObject)
					{
						if (zombie.isMeihuo)
						{
							zombie.WudiTime = 0.33f;
						}
					}
				}
			}
			else
			{
				// Uncharmed: protects Zombie-tagged units in its lane at or right of it.
				GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
				for (int i = 0; i < zombies.Length; i++)
				{
					Zombie zombie = zombies[i].GetComponent<Zombie>();
					if (zombies[i].transform.position.x >= this.transform.position.x && zombie.line == line && zombies[i] != this.gameObject)
					{
						zombie.WudiTime = 0.33f;
					}
				}
			}
		}
		if (this._jurenreng && Id != 16)
		{
			this.GetComponent<Animator>().speed = 1.5f;
		}
		// Damage stages for second armor. Example: with max 1100, at or below 733 it shows fjsh21
		// and at or below 366 fjsh22. The break runs once through _diaoTwoDef and also happens
		// when the head is lost.
		if (this.maxTwoDefHp > 0 && this.twoDefHp > -1000)
		{
			SpriteRenderer sp6 = fangju2.GetComponent<SpriteRenderer>();
			if (this.twoDefHp <= this.maxTwoDefHp * 0.6666667f && this.twoDefHp > 0)
			{
				sp6.sprite = fjsh21;
			}
			if (this.twoDefHp <= this.maxTwoDefHp * 0.33333334f && this.twoDefHp > 0)
			{
				sp6.sprite = fjsh22;
			}
			if (this.twoDefHp <= 0 || falseDie)
			{
				if (!this._diaoTwoDef && this.maxTwoDefHp != 0)
				{
					this._diaoTwoDef = true;
					this.twoDefHp = -2000;
					if (Id == 7 || Id == 8)
					{
						//报刊僵尸立马变速
						if (!falseDie)
						{
							// A newspaper break with more than 100 HP starts dubao: gasp, then
							// rage. A full freeze is cut to 0.01 so it ends next frame.
							if (this.ZombieHp > 100)
							{
								this.zhuangtai = 1;
								GameObject Obj = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
								Obj.tag = "ZombieAudio";
								var obj = Resources.Load<UnityEngine.AudioClip>("音频/newspaper_rip");
								AudioSource audioSource = Obj.GetComponent<AudioSource>();
								audioSource.clip = obj;
								audioSource.Play();
								Destroy(Obj, 5);
								if (this.iceMaxTime > 0)
								{
									this.iceMaxTime = 0.01f;
								}
								StartCoroutine(dubao());
							}
						}
					}
					// Ids 11/12 show the bare arms and hide the shield arms.
					if (Id == 11 || Id == 12)
					{
						if (Id == 12)
						{
							this.transform.Find("Particle System").gameObject.SetActive(false);
						}
						GameObject sinagg;
						sinagg = this.transform.Find("ZOMBIE_OUTERARM_UPPER").gameObject;
						sinagg.SetActive(true);
						sinagg = this.transform.Find("ZOMBIE_OUTERARM_LOWER").gameObject;
						sinagg.SetActive(true);
						sinagg = this.transform.Find("ZOMBIE_OUTERARM_HAND").gameObject;
						sinagg.SetActive(true);
						sinagg = this.transform.Find("ZOMBIE_INNERARM_SCREENDOOR_HAND").gameObject;
						sinagg.SetActive(false);
						sinagg = this.transform.Find("ZOMBIE_OUTERARM_SCREENDOOR").gameObject;
						sinagg.SetActive(false);
						sinagg = this.transform.Find("ZOMBIE_INNERARM_SCREENDOOR").gameObject;
						sinagg.SetActive(false);
						sinagg = this.transform.Find("ZOMBIE_INNERARM_HAND").gameObject;
						sinagg.SetActive(true);
						sinagg = this.transform.Find("ZOMBIE_INNERARM_LOWER").gameObject;
						sinagg.SetActive(true);
						sinagg = this.transform.Find("ZOMBIE_INNERARM_UPPER").gameObject;
						sinagg.SetActive(true);
					}
					Vector3 touVector3 = this.fangju2.transform.position;
					Destroy(fangju2);
					touVector3.y -= 0.04111f;
					var zong = Instantiate(this.twoDefEffect, touVector3, UnityEngine.Quaternion.identity);
					zong.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
					zong.Play();
					// The effect is removed one second before its duration ends.
					Destroy(zong.gameObject, zong.main.duration - 1);
				}
			}
		}
		// Giant damage stages at 66.666% and 33.3333% of max HP.
		if (this.zombieLeixing == 9 && this.ZombieHp <= this.maxZombieHp * 0.66666f)
		{
			GameObject sina = this.transform.Find("ZOMBIE_GARGANTUAR_OUTERARM_LOWER").gameObject;
			SpriteRenderer sp1 = sina.GetComponent<SpriteRenderer>();
			sp1.sprite = this.fjsh1;
			if (this.ZombieHp <= this.maxZombieHp * 0.333333f)
			{
				GameObject sinaa = this.transform.Find("ZOMBIE_GARGANTUAR_HEAD").gameObject;
				SpriteRenderer sp1a = sinaa.GetComponent<SpriteRenderer>();
				sp1a.sprite = this.fjsh2;
			}
		}
		// Id 27 loses its arm sprite at 80% HP and its head sprite at 55%, unless headless.
		if(Id == 27 && this.ZombieHp <= this.maxZombieHp * 0.8f)
		{
			GameObject sinaa1 = this.transform.Find("Miludeer").Find("L2").Find("Miludeer_L2-1").gameObject;
			SpriteRenderer sp1a = sinaa1.GetComponent<SpriteRenderer>();
			sp1a.sprite = this.duanshou;
			if (this.ZombieHp <= this.maxZombieHp * 0.55f && !this.falseDie)
			{
				GameObject sinaa2 = this.transform.Find("Miludeer").Find("Body").Find("Miludeer_body4").Find("Head").Find("Miludeer_red-head1").gameObject;
				SpriteRenderer sp1as = sinaa2.GetComponent<SpriteRenderer>();
				sp1as.sprite = this.head2;
			}
		}
		// Same two-stage sprites and one-time break for first armor, at 2/3 and 1/3 of
		// maxOneDefHp.
		if (this.maxOneDefHp > 0 && this.oneDefHp > -1000)
		{
			SpriteRenderer sp6 = fangju1.GetComponent<SpriteRenderer>();
			if (this.oneDefHp <= this.maxOneDefHp * 0.6666667f && this.oneDefHp > 0)
			{
				sp6.sprite = fjsh1;
			}
			if (this.oneDefHp <= this.maxOneDefHp * 0.33333334f && this.oneDefHp > 0)
			{
				sp6.sprite = fjsh2;
			}
			if (this.oneDefHp <= 0 && !this._diaoOneDef && this.maxOneDefHp != 0)
			{
				// Breaking Id 21's first armor spawns three units from prefab index 20 in carry
				// mode. Each gets a random cell with x 5–8 and y 0–4, found in main.flatArray, and
				// inherits the charm.
				if (Id == 21)
				{
					for (int i = 0; i < 3; i++)
					{
						GameObject theZombie = Instantiate(main.zombies[20], default(UnityEngine.Vector3), Quaternion.identity);
						Zombie zombie = theZombie.GetComponent<Zombie>();
						// Range(5,9) gives 5 to 8 and Range(0,5) gives 0 to 4.
						int xy = UnityEngine.Random.Range(5, 9);
						int yy = UnityEngine.Random.Range(0, 5);
						for (int jytj = 0; jytj < main.flatArray.Length; jytj++)
						{
							gezi woxian;
							woxian = main.flatArray[jytj];
							if (woxian.geziX == xy && woxian.geziY == yy)
							{
								Vector3 hehe = woxian.transform.position;
								hehe.y -= 0.5f;
								theZombie.transform.position = hehe;
								zombie.bengjiX = woxian.geziX;
								if (this.isMeihuo)
								{
									zombie.bengjiMeihuo = true;
								}
								zombie.line = woxian.geziY;
								theZombie.tag = "kuanggong";
								// Carry mode plus the meihuo layer: the new unit drops a carried
								// unit instead of grabbing.
								zombie._bengjiFang = true;
								zombie.gameObject.layer = LayerMask.NameToLayer("meihuo");
								zombie.bengjiY = woxian.geziY;
								zombie.SetSortingOrder((2 * zombie.bengjiY + 1) * 100 + main.lineZombieCount[zombie.bengjiY]);
							}
						}
					}
				}
				// Losing its first armor speeds Id 6 up to 5.
				if (Id == 6)//换底层
				{
					SpriteRenderer swo = this.transform.Find("ZOMBIE_HEAD").GetComponent<SpriteRenderer>();
					swo.sprite = this.head2;
					Animator animator = this.GetComponent<Animator>();
					animator.speed = 5;
					walkSpeed = 5;
				}

				// -2000 keeps the "> -1000" check from running this block again.
				this.oneDefHp = -2000;
				this._diaoOneDef = true;

				Vector3 touVector3 = this.fangju1.transform.position;
				Destroy(fangju1);
				touVector3.y -= 0.04111f;
				var zong = Instantiate(this.oneDefEffect, touVector3, UnityEngine.Quaternion.identity);
				zong.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				zong.Play();
				Destroy(zong.gameObject, zong.main.duration + 3);
			}
		}
		// Headless drain of 1 HP per 0.05 s, 20 per second, so 50 HP lasts 2.5 s.
		if (this.falseDie && this.ZombieHp > 0)
		{
			liveTime += Time.deltaTime;
			if (liveTime >= 0.05)
			{
				liveTime = 0;
				ZombieHp -= 1;
			}
		}
		// Head loss happens at or below this fraction of max HP. Types 8, 4 and 9 and busy units
		// are excluded from the check below; type 4 has its own check after it.
		float lastHp = 0.2777777f;
		if (this.zombieLeixing == 4)
		{
			lastHp = 0.06f;
		}
		// On head loss, freeze, slow and poison are cut to 0.01 so their end branches restore
		// speed and tint on the next frame.
		if (this.ZombieHp <= this.maxZombieHp * lastHp && !this.falseDie && this.zombieLeixing != 8 && this.zombieLeixing != 4 && this.zombieLeixing != 9 && this.zhuangtai != 1)//3铁头 7JACK盒子 0本体 6小鬼
		{
			if (iceMaxTime > 0)
			{
				this.iceMaxTime = 0.01f;
			}
			if (this.iceTime > 0)
			{
				this.iceTime = 0.01f;
			}
			if (this.DuTime > 0)
			{
				this.DuTime = 0.01f;
			}
			this.PlayPopAudio();
			if (this.zombieLeixing == 3)
			{
				this.gameObject.GetComponent<AudioSource>().Stop();
				this.falseDie = true;
				GameObject ob = this.transform.Find("ZOMBIE_FOOTBALL_HEAD").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				touVector3.x += 0.3221111f * 1;
				touVector3.y -= 0.34111f;
				ParticleSystem sina = Instantiate(this.headEffect, touVector3, UnityEngine.Quaternion.identity);
				sina.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sina.Play();
				Destroy(sina.gameObject, sina.main.duration + 3);
				Destroy(this.transform.Find("ZOMBIE_HAIR").gameObject);
				Destroy(this.transform.Find("ZOMBIE_JAW").gameObject);
			}
			if (this.zombieLeixing == 7)
			{
				this.gameObject.GetComponent<AudioSource>().Stop();
				this.falseDie = true;
				GameObject ob = this.transform.Find("ZOMBIE_JACKBOX_HEAD").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				touVector3.x += 0.3221111f * 1;
				touVector3.y -= 0.34111f;
				ParticleSystem sin = Instantiate(this.headEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				Destroy(this.transform.Find("ZOMBIE_JACKBOX_JAW").gameObject);
			}
			if (this.zombieLeixing == 0)//基础僵尸假死
			{
				// Id 26 spawns a random unit at its own spot in its lane. Index 20 or 22 is
				// replaced by 26, so no bengji comes out.
				if (Id == 26)//礼盒变出僵尸后死亡
				{
					Vector3 alertzz = this.gameObject.transform.position;
					var um = Resources.Load<GameObject>("效果/礼盒特效");
					GameObject yuhun = UnityEngine.Object.Instantiate(um, alertzz, UnityEngine.Quaternion.identity);
					// Range with ints excludes the upper bound, so every index of main.zombies is
					// possible.
					int suijila = UnityEngine.Random.Range(0, main.zombies.Length);
					if(suijila == 20 || suijila == 22)
					{
						suijila = 26;
					}
					GameObject theZombie = Instantiate(main.zombies[suijila], alertzz, Quaternion.identity);
					Zombie zombie = theZombie.GetComponent<Zombie>();
					zombie.line = this.line;
					main.lineZombieCount[line]++;
					zombie.SetSortingOrder((2 * line + 1) * 100 + main.lineZombieCount[line]);
				}
				this.gameObject.GetComponent<AudioSource>().Stop();
				this.falseDie = true;
				GameObject ob = this.transform.Find("ZOMBIE_HEAD").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				touVector3.x += 0.3221111f * 1;
				touVector3.y -= 0.34111f;
				ParticleSystem sin = Instantiate(this.headEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				if (Id == 12)
				{
					this.transform.Find("Particle System").gameObject.SetActive(false);
				}
				Destroy(this.transform.Find("ZOMBIE_HAIR").gameObject);
				Destroy(this.transform.Find("ZOMBIE_JAW").gameObject);
				if (!_notTon)
				{
					Destroy(this.transform.Find("ZOMBIE_TONGUE").gameObject);
				}
			}
			// The same head-loss steps are repeated per type with that type's part names. Each
			// sets falseDie, so this block runs only once.
			if (this.zombieLeixing == ZombieLeixing.KuangGong)//矿工tai
			{
				this.gameObject.GetComponent<AudioSource>().Stop();
				this.falseDie = true;
				GameObject ob = this.transform.Find("ZOMBIE_DIGGER_HEAD").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				this.transform.Find("ZOMBIE_DIGGER_HEAD2").gameObject.SetActive(false);
				this.transform.Find("ZOMBIE_DIGGER_HEAD_EYE(Zombie_digger_head_eye_part1)").gameObject.SetActive(false);
				this.transform.Find("ZOMBIE_DIGGER_HEAD_EYE(Zombie_digger_head_eye_part2)").gameObject.SetActive(false);
				touVector3.x += 0.3221111f * 1;
				touVector3.y -= 0.34111f;
				ParticleSystem sin = Instantiate(this.headEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				Destroy(this.transform.Find("ZOMBIE_DIGGER_JAW").gameObject);
			}
			if (this.zombieLeixing == 6)//小鬼
			{
				this.gameObject.GetComponent<AudioSource>().Stop();
				this.falseDie = true;
				GameObject ob = this.transform.Find("ZOMBIE_IMP_HEAD").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				touVector3.x += 0.3221111f * 1;
				touVector3.y -= 0.34111f;
				ParticleSystem sin = Instantiate(this.headEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				Destroy(this.transform.Find("ZOMBIE_IMP_JAW").gameObject);
			}
			if (this.zombieLeixing == 1)//撑杆
			{
				this.gameObject.GetComponent<AudioSource>().Stop();
				this.falseDie = true;
				GameObject ob = this.transform.Find("ZOMBIE_HEAD").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				touVector3.x += 0.3221111f * 1;
				touVector3.y -= 0.34111f;
				ParticleSystem sin = Instantiate(this.headEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_INNERARM_UPPER").gameObject);
				Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_INNERARM_LOWER").gameObject);
				Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_INNERHAND").gameObject);
				Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_POLE").gameObject);
				Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_POLE2").gameObject);
				Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_HAIR").gameObject);
				Destroy(this.transform.Find("ZOMBIE_JAW").gameObject);
			}
			if (this.zombieLeixing == 2)//旗帜
			{
				this.gameObject.GetComponent<AudioSource>().Stop();
				this.falseDie = true;
				GameObject ob = this.transform.Find("ZOMBIE_HEAD").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				touVector3.x += 0.3221111f * 1;
				touVector3.y -= 0.34111f;
				ParticleSystem sin = Instantiate(this.headEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				// A type 2 in state 2 also loses its pole parts.
				if (this.zhuangtai == 2)
				{
					Destroy(this.transform.Find("AULTER_INNERHANDER_INNERHAND").gameObject);
					Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_POLE").gameObject);
					Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_POLE2").gameObject);
					Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_INNERARM_LOWER").gameObject);
					Destroy(this.transform.Find("ZOMBIE_POLEVAULTER_INNERARM_UPPER").gameObject);
				}
				if (Id == 7)
				{
					Destroy(this.transform.Find("ZOMBIE_HAIR").gameObject);
					Destroy(this.transform.Find("ZOMBIE_PAPER_HAIRPIECE").gameObject);
				}
				Destroy(this.transform.Find("ZOMBIE_PAPER_GLASSES").gameObject);
				Destroy(this.transform.Find("ZOMBIE_JAW").gameObject);
			}
		}
		// Type 4 loses its head at 27.77777%, and its head sits under the Miludeer hierarchy.
		if (this.ZombieHp <= this.maxZombieHp * 0.2777777f && !this.falseDie && this.zombieLeixing == 4)//小丑
		{
			if (iceMaxTime > 0)
			{
				this.iceMaxTime = 0.01f;
			}
			if (this.iceTime > 0)
			{
				this.iceTime = 0.01f;
			}
			if (this.DuTime > 0)
			{
				this.DuTime = 0.01f;
			}
			this.PlayPopAudio();
			this.falseDie = true;
			GameObject ob = this.transform.Find("Miludeer").Find("Body").Find("Miludeer_body4").Find("Head").gameObject;
			Vector3 touVector3 = ob.transform.position;
			Destroy(ob);
			ParticleSystem sin = Instantiate(this.headEffect, touVector3, UnityEngine.Quaternion.identity);
			sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
			sin.Play();
			Destroy(sin.gameObject, sin.main.duration + 3);
		}
		// Arm loss at 66.66% HP, once through diaoShou. Types 3 and 8 only set the flag.
		if (this.ZombieHp <= this.maxZombieHp * 0.6666f && !this.diaoShou)
		{
			if (this.zombieLeixing == 3 || this.zombieLeixing == 8)
			{
				//水元素和铁头圆圆少一只手
				this.diaoShou = true;
			}
			// A giant above 10 HP and right of x 3.1 starts a throw. Otherwise it only sets
			// diaoShou, so it does not throw later.
			if (this.zombieLeixing == 9 && this.ZombieHp > 10)
			{
				this.diaoShou = true;
				// anim_throw at 1.5 while the throw clocks in Update run.
				if (this.transform.position.x > 3.1f)
				{
					this._jurenreng = true;
					Animator animator = this.gameObject.GetComponent<Animator>();
					animator.CrossFade("anim_throw", 0.1f);
					animator.speed = 1.5f;
				}
			}
			if (this.zombieLeixing == 0)//基础僵尸
			{
				// The "||" binds last: Ids 11/12/13 lose the arm only after their second armor is
				// gone, and other type-0 Ids lose it at once.
				if (Id != 11 && Id != 12 && Id != 13 || this.twoDefHp <= 0)
				{
					this.diaoShou = true;
					this.PlayPopAudio();
					Destroy(this.transform.Find("ZOMBIE_OUTERARM_HAND").gameObject);
					Destroy(this.transform.Find("ZOMBIE_OUTERARM_HAND2").gameObject);
					GameObject ob = this.transform.Find("ZOMBIE_OUTERARM_LOWER").gameObject;
					Vector3 touVector3 = ob.transform.position;
					Destroy(ob);
					ParticleSystem sin = Instantiate(this.handEffect, touVector3, UnityEngine.Quaternion.identity);
					sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
					sin.Play();
					Destroy(sin.gameObject, sin.main.duration + 3);
					SpriteRenderer sp = this.transform.Find("ZOMBIE_OUTERARM_UPPER").gameObject.GetComponent<SpriteRenderer>();
					sp.sprite = this.duanshou;
				}
			}
			if (this.zombieLeixing == 7)//jack盒子
			{
				this.diaoShou = true;
				this.PlayPopAudio();
				GameObject ob = this.transform.Find("ZOMBIE_JACKBOX_OUTERARM_LOWER").gameObject;
				SpriteRenderer sp = ob.gameObject.GetComponent<SpriteRenderer>();
				sp.sprite = this.duanshou;
				Vector3 touVector3 = ob.transform.position;
				ParticleSystem sin = Instantiate(this.handEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
			}
			if (this.zombieLeixing == ZombieLeixing.KuangGong)//矿工
			{
				this.diaoShou = true;
				var obj = Resources.Load<UnityEngine.AudioClip>("音频/limbs_pop");
				GameObject newObject = Instantiate(GameObject.Find("ausioPlayer"));
				newObject.transform.position = transform.position;
				newObject.tag = "ZombieAudio";
				AudioSource audioSource = newObject.GetComponent<AudioSource>();
				audioSource.clip = obj;
				audioSource.Play();
				Destroy(newObject, 5);
				Destroy(this.transform.Find("ZOMBIE_DIGGER_OUTERARM_HAND").gameObject);
				GameObject ob = this.transform.Find("ZOMBIE_DIGGER_OUTERARM_LOWER").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				ParticleSystem sin = Instantiate(this.handEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				SpriteRenderer sp = this.transform.Find("ZOMBIE_DIGGER_OUTERARM_UPPER").gameObject.GetComponent<SpriteRenderer>();
				sp.sprite = this.duanshou;
			}
			if (this.zombieLeixing == 6)//小鬼
			{
				this.diaoShou = true;
				var obj = Resources.Load<UnityEngine.AudioClip>("音频/limbs_pop");
				GameObject newObject = Instantiate(GameObject.Find("ausioPlayer"));
				newObject.transform.position = transform.position;
				newObject.tag = "ZombieAudio";
				AudioSource audioSource = newObject.GetComponent<AudioSource>();
				audioSource.clip = obj;
				audioSource.Play();
				Destroy(newObject, 5);
				Destroy(this.transform.Find("ZOMBIE_IMP_ARM2(Zombie_outerarm_lower)").gameObject);
				GameObject ob = this.transform.Find("ZOMBIE_IMP_ARM1(Zombie_imp_outerarm_upper)").gameObject;
				Vector3 touVector3 = ob.transform.position;
				ParticleSystem sin = Instantiate(this.handEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				SpriteRenderer sp = this.transform.Find("ZOMBIE_IMP_ARM1(Zombie_imp_outerarm_upper)").gameObject.GetComponent<SpriteRenderer>();
				sp.sprite = this.duanshou;
			}
			if (this.zombieLeixing == 1)//撑杆
			{
				this.diaoShou = true;
				var obj = Resources.Load<UnityEngine.AudioClip>("音频/limbs_pop");
				GameObject newObject = Instantiate(GameObject.Find("ausioPlayer"));
				newObject.transform.position = transform.position;
				newObject.tag = "ZombieAudio";
				AudioSource audioSource = newObject.GetComponent<AudioSource>();
				audioSource.clip = obj;
				audioSource.Play();
				Destroy(newObject, 5);
				Destroy(this.transform.Find("ZOMBIE_OUTERARM_HAND").gameObject);
				GameObject ob = this.transform.Find("ZOMBIE_POLEVAULTER_OUTERARM_LOWER(Zombie_polevaulter_outerarm_lower)").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				ParticleSystem sin = Instantiate(this.handEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				SpriteRenderer sp = this.transform.Find("ZOMBIE_POLEVAULTER_OUTERARM_UPPER").gameObject.GetComponent<SpriteRenderer>();
				sp.sprite = this.duanshou;
			}
			if (this.zombieLeixing == 2 && this.twoDefHp <= 0)//旗帜
			{
				this.diaoShou = true;
				var obj = Resources.Load<UnityEngine.AudioClip>("音频/limbs_pop");
				GameObject newObject = Instantiate(GameObject.Find("ausioPlayer"));
				newObject.transform.position = transform.position;
				newObject.tag = "ZombieAudio";
				AudioSource audioSource = newObject.GetComponent<AudioSource>();
				audioSource.clip = obj;
				audioSource.Play();
				Destroy(newObject, 5);
				Destroy(this.transform.Find("ZOMBIE_PAPER_HANDS3").gameObject);
				GameObject ob = this.transform.Find("ZOMBIE_PAPER_LEFTARM_LOWER").gameObject;
				Vector3 touVector3 = ob.transform.position;
				Destroy(ob);
				ParticleSystem sin = Instantiate(this.handEffect, touVector3, UnityEngine.Quaternion.identity);
				sin.transform.Find("Square").eulerAngles = new Vector3(0, 0, 0);
				sin.Play();
				Destroy(sin.gameObject, sin.main.duration + 3);
				SpriteRenderer sp = this.transform.Find("ZOMBIE_PAPER_LEFTARM_UPPER").gameObject.GetComponent<SpriteRenderer>();
				sp.sprite = this.duanshou;
			}
		}
		// Final death, for headless units and for types 8/9, which have no head-loss stage. _die
		// stops it from running twice.
		if (this.ZombieHp <= 0)
		{
			if (this.falseDie || this.zombieLeixing == 8 || this.zombieLeixing == 9)
			{
				if (this._die)
				{
					return;
				}
				if (this.CompareTag("meihuo"))
				{
					this.GetComponent<Rigidbody>().constraints |= RigidbodyConstraints.FreezePositionX;
				}
				this.GetComponent<BoxCollider>().enabled = false;
				// A giant mid-throw parks at -2 HP, tagged ZombieDie, and this check repeats each
				// frame until the throw ends and _jurenreng clears.
				if (this._jurenreng && this.zombieLeixing == 9)//如果血量为0和巨人在挥舞状态，血量设置2假死
				{
					this.gameObject.tag = "ZombieDie";
					ZombieHp = -2;
					return;
				}
				// From here on the unit cannot be frozen, slowed or poisoned, or start a smash.
				this._die = true;
				if (this.zombieLeixing == 8)
				{
					this.gameObject.tag = "ZombieDie";
					Destroy(this.gameObject);
					return;
				}
				// Coin roll, shadow removed, and the unit is destroyed after 3 s, or 6.21 s for
				// giants.
				GetCoin();
				Transform childTransform = this.transform.Find("Circle");
				Destroy(childTransform.gameObject);
				this.gameObject.tag = "ZombieDie";
				Animator animator = this.gameObject.GetComponent<Animator>();
				float hs = 3;
				if (this.zombieLeixing == 9)
				{
					hs = 6.21f;
				}
				// Range(0,5) <= 3 gives Id 29 a 4 in 5 chance to leave a gift.
				if(Id == 29 && UnityEngine.Random.Range(0,5) <= 3)
				{
					StartCoroutine(shengdan());
				}
				Destroy(this.gameObject, hs);
				// Types 5, 6 and 7 use anim_death. Others choose evenly between the two death
				// animations.
				int hss = UnityEngine.Random.Range(0, 2);
				if (this.zombieLeixing == ZombieLeixing.KuangGong || this.zombieLeixing == 6 || this.zombieLeixing == 7)
				{
					hss = 0;
				}
				if (hss == 0)
				{
					animator.CrossFade("anim_death", 0.1f);
					animator.speed = 2;
				}
				if (hss == 1)
				{
					animator.CrossFade("anim_death2", 0.1f);
					animator.speed = 1.7f;
				}
				if (this.zombieLeixing == 4)
				{
					animator.speed = 1.0f;
				}
				if (this.zombieLeixing == 9)
				{
					if (this.iceMaxTime > 0)
					{
						this.iceMaxTime = 0.01f;
					}
					this.transform.Find("ZOMBIE_IMP_ARM1(Zombie_imp_innerarm_upper)").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_INNERLEG_LOWER").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_INNERLEG_FOOT").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_INNERLEG_UPPER").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_OUTERLEG_FOOT").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_OUTERLEG_LOWER").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_OUTERLEG_UPPER").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_BODY2").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_BODY1").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_HEAD").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_JAW").gameObject.SetActive(false);
					this.transform.Find("ZOMBIE_IMP_ARM2(Zombie_imp_innerarm_lower)").gameObject.SetActive(false);
					GameObject aac = this.transform.Find("ZOMBIE_IMP_ARM1(Zombie_imp_outerarm_upper)").gameObject;
					aac.SetActive(false);
					GameObject aad = this.transform.Find("ZOMBIE_IMP_ARM2(Zombie_imp_outerarm_lower)").gameObject;
					aad.SetActive(false);
					GameObject aae = this.transform.Find("ZOMBIE_IMP_ARM2(Zombie_imp_innerarm_lower)").gameObject;
					aae.SetActive(false);
					this.transform.Find("ZOMBIE_GARGANTUAR_WHITEROPE").gameObject.SetActive(false);
					var obj = Resources.Load<UnityEngine.AudioClip>("音频/gargantudeath");
					GameObject newObject = Instantiate(GameObject.Find("ausioPlayer"));
					newObject.transform.position = transform.position;
					newObject.tag = "ZombieAudio";
					AudioSource audioSource = newObject.GetComponent<AudioSource>();
					audioSource.clip = obj;
					audioSource.Play();
					Destroy(newObject, 6.2f);
					animator.speed = 1;
					aae.SetActive(false);
					aac.SetActive(false);
					aad.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Runs at 2.98 s, just before the unit's own destruction at 3 s. It spawns the pea prefab 1.8
	/// left and 1.15 up at 1.1 scale and sets its SuijiLihe flag.
	/// </summary>
	private IEnumerator shengdan()
	{
		yield return new WaitForSeconds(2.98f);
		var spawnPos = this.transform.position;
		spawnPos.x -= 1.8f;
		spawnPos.y += 1.15f;
		GameObject itob = UnityEngine.Object.Instantiate(pea, spawnPos, UnityEngine.Quaternion.identity);
		SuijiLihe am3 = itob.GetComponent<SuijiLihe>();
		itob.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
		am3.like = true;
	}
	/// <summary>
	/// Plays a clip from the 音频 folder on a temporary copy of ausioPlayer that is destroyed after 5
	/// s. It is untagged, so the chomp cap does not count it.
	/// </summary>
	void PlayAudio(string name)
	{
		GameObject Obj = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
		var obj = Resources.Load<UnityEngine.AudioClip>("音频/" + name);
		AudioSource audioSource = Obj.GetComponent<AudioSource>();
		audioSource.clip = obj;
		audioSource.Play();
		Destroy(Obj, 5);
	}
	/// <summary>
	/// Same as PlayAudio for limbs_pop, but tagged ZombieAudio.
	/// </summary>
	void PlayPopAudio()
	{
		GameObject Obj = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
		Obj.tag = "ZombieAudio";
		var obj = Resources.Load<UnityEngine.AudioClip>("音频/limbs_pop");
		AudioSource audioSource = Obj.GetComponent<AudioSource>();
		audioSource.clip = obj;
		audioSource.Play();
		Destroy(Obj, 5);
	}
	/// <summary>
	/// While eating, starts a HuiWalk each physics step, so the meal ends a short time after
	/// contact stops.
	/// </summary>
	void FixedUpdate()
	{
		if (this.isMubei)
		{
			return;
		}
		// Headless units do not leave a meal this way.
		if (this.isPeng && !this.falseDie)//特效存在时间问题
		{
			StartCoroutine(HuiWalk());
		}
	}
	/// <summary>
	/// Leaves eating: the matching walk animation at walkSpeed, _eatTime2 back to 0.56 so the next
	/// meal chomps at once, isPeng cleared and this unit's AudioSource stopped.
	/// </summary>
	public void ExitEat()
	{
		if (this.isMubei)
		{
			return;
		}
		// Undoes the x lock set when a charmed unit starts eating.
		if (this.isMeihuo)
		{
			this.GetComponent<Rigidbody>().constraints &= ~RigidbodyConstraints.FreezePositionX;
		}
		Animator animator = this.gameObject.GetComponent<Animator>();
		if (Id == 11 || Id == 12)//除去路障，看手机路状态恢复
		{
			if (this.twoDefHp > 0)
			{
				GameObject sinagg;
				sinagg = this.transform.Find("ZOMBIE_OUTERARM_UPPER").gameObject;
				sinagg.SetActive(false);
				sinagg = this.transform.Find("ZOMBIE_OUTERARM_LOWER").gameObject;
				sinagg.SetActive(false);
			}
		}
		//报纸状态恢复
		if (Id == 7 || Id == 8)
		{
			// Paperless Ids 7/8 use their own walk and return early.
			if (this.twoDefHp <= 0)
			{
				animator.CrossFade("anim_walk_nopaper", 0.15f);
				animator.speed = walkSpeed;
				_eatTime2 = 0.56f;
				isPeng = false;
				this.gameObject.GetComponent<AudioSource>().Stop();
				return;
			}
		}
		if (Id == 18 || Id == 19)
		{
			animator.CrossFade("anim_walk", 0.15f);
			animator.speed = walkSpeed;
			_eatTime2 = 0.56f;
			isPeng = false;
			this.gameObject.GetComponent<AudioSource>().Stop();
			return;
		}
		//基础状态恢复
		if (_walkAnim == 0)
		{
			animator.CrossFade("anim_walk", 0.1f);
			animator.speed = walkSpeed;
		}
		if (_walkAnim == 1)
		{
			animator.CrossFade("anim_walk2", 0.1f);
			animator.speed = walkSpeed;
		}
		// These resets also run on the Id 7/8 and 18/19 paths before their returns.
		_eatTime2 = 0.56f;
		isPeng = false;
		this.gameObject.GetComponent<AudioSource>().Stop();
	}
	/// <summary>
	/// Adds 0.03 per call. When no contact step has reset _pengTime, it reaches 0.05 on the second
	/// call, waits by frame rate and then ends the meal.
	/// </summary>
	IEnumerator HuiWalk()
	{
		if (isPeng)
		{
			_pengTime += 0.03f;
			//提前终止碰撞状态
			if (_pengTime >= 0.05f)
			{
				// Waits 0.5 s at 12 fps or less, 0.3 s from 13 to 22, and 0.21 s from 24 to 29. At
				// exactly 23, or at 30 and above, it does not wait.
				if (First.fps <= 12)
				{
					yield return new WaitForSeconds(0.5f);
				}
				if (First.fps > 12 && First.fps < 23)
				{
					yield return new WaitForSeconds(0.3f);
				}
				if (First.fps > 23 && First.fps < 30)
				{
					yield return new WaitForSeconds(0.21f);
				}
				ExitEat();
			}
		}
	}
	/// <summary>
	/// Example: coinPt 30 drops something 30% of the time. Of the drops, 95–100 (6%) are diamonds,
	/// 75–94 (20%) gold and 1–74 (74%) silver.
	/// </summary>
	public void GetCoin()
	{
		int randomValue = UnityEngine.Random.Range(1, 101);
		if (randomValue <= coinPt)
		{
			// A second, independent roll picks the kind of drop.
			int bizhong = UnityEngine.Random.Range(1, 101);
			var obl = Resources.Load<GameObject>("植物预设体/银币");
			if (bizhong >= 95)
			{
				obl = Resources.Load<GameObject>("植物预设体/钻石");
			}
			if (bizhong < 95 && bizhong >= 75)
			{
				obl = Resources.Load<GameObject>("植物预设体/金币");
			}
			GameObject newObject = Instantiate(obl);
			Vector3 wz = this.transform.position;
			wz.y += 1;
			newObject.transform.position = wz;
		}
	}
	/// <summary>
	/// Coin roll, then a crumble effect 1 up at the unit's sorting order, then removal. Ids 4/5
	/// that are not mid-vault are removed without the effect.
	/// </summary>
	public void SpawnHui()
	{
		this.GetCoin();
		if (Id == 4 || Id == 5)
		{
			if (this.zhuangtai != 1)
			{
				Destroy(this.gameObject);
				return;
			}
		}
		Vector3 vc = this.transform.position;
		vc.y += 1;
		GameObject Obj = Instantiate(Resources.Load<GameObject>("植物预设体/huijin"), vc, UnityEngine.Quaternion.identity);
		Obj.GetComponent<Animator>().Play("anim_crumble");
		Destroy(Obj, 4.2f);
		// The effect is drawn at the unit's own depth in its lane.
		Obj.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder = this.gameObject.GetComponent<UnityEngine.Rendering.SortingGroup>().sortingOrder;
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Surfacing: effect, "Zombie" tag after 0.2 s, turn and position shift, state 0 and Zombie
	/// layer. Unless forced, there is a 5 s daze during which collisions are ignored.
	/// </summary>
	IEnumerator chutu()
	{
		Animator animator = this.gameObject.GetComponent<Animator>();
		animator.speed = 1;
		Vector3 sina = this.transform.position;
		sina.x -= 0.4f;
		sina.y += 0.7f;
		// A forced Id 14 has its effect moved 0.55 right.
		if (Id == 14 && qiangzhichutu)
		{
			sina.x += 0.55f;
		}
		ParticleSystem sin = Instantiate(this.vanishEffect, sina, UnityEngine.Quaternion.identity);
		sin.Play();
		Destroy(sin.gameObject, sin.main.duration);
		yield return new WaitForSeconds(0.2f);
		this.tag = "Zombie";
		if (Id == 14 && !qiangzhichutu)//矿工出土后翻转朝向
		{
			Vector3 ju = transform.localScale;
			ju.x = -ju.x;
			transform.localScale = ju;
		}
		// For Id 15 the +0.85 and the -0.85 below cancel; the other Ids end 0.85 to the left.
		if (Id == 15)
		{
			Vector3 sina23 = this.transform.position;
			sina23.x += 0.85f;
			this.transform.position = sina23;
		}
		Vector3 newW = this.transform.position;
		newW.x -= 0.85f;
		this.transform.position = newW;
		this.zhuangtai = 0;
		this.gameObject.layer = LayerMask.NameToLayer("Zombie");
		// A headless unit stays dazed and does not resume walking.
		if (!qiangzhichutu)
		{
			animator.Play("anim_dizzy");
			_xuanyunkuanggong = true;
			yield return new WaitForSeconds(5);
		}
		if (falseDie)
		{
			yield break;
		}
		animator.CrossFade("anim_walk", 0.1f);
		_xuanyunkuanggong = false;
	}
	/// <summary>
	/// Waits 0.01 s, then switches to eating. Later lines win: Id 27 eats at 1.35 and Ids
	/// 14/15/29/4/5 at 1.9. Id 7 without paper eats at 5, Id 8 at 9.
	/// </summary>
	IEnumerator enterEat(Animator am)
	{
		yield return new WaitForSeconds(0.01f);
		if (Id != 7 && Id != 8)
		{
			am.CrossFade("anim_eat", 0.2f);
		}
		if (Id == 7 || Id == 8)
		{
			if (this.twoDefHp > 0)
			{
				am.CrossFade("anim_eat", 0.2f);
			}
		}
		// Id 4 keeps its running speed only until the check below sets it to 1.9.
		if (Id != 4)
		{
			am.speed = 2.7f;
		}
		if (Id == 7 || Id == 8)
		{
			if (twoDefHp <= 0)
			{
				am.CrossFade("anim_eat_nopaper", 0.1f);
				am.speed = 5;
				if (Id == 8 && twoDefHp <= 0)
				{
					am.speed = 9;
				}
			}
		}
		if (Id == 27)
		{
			am.speed = 1.35f;
		}
		if (Id == 14 || Id == 15 || Id == 29 || Id == 4 || Id == 5)
		{
			am.speed = 1.9f;
		}
	}
	/// <summary>
	/// xuanyun's stun: the animator is off for 0.888 s.
	/// </summary>
	IEnumerator yun05s()
	{
		Animator am = this.gameObject.GetComponent<Animator>();
		am.enabled = false;
		yield return new WaitForSeconds(0.888f);
		am.enabled = true;
	}
	/// <summary>
	/// Vault timeline in sevenths of shijian. The sound plays at 2/7. A blocked vault bonks and
	/// lands in place at 4/7. A clear vault lands at 7/7 and moves left by juli. With shijian 1.4,
	/// the bonk is at 0.8 s and the landing at 1.4 s.
	/// </summary>
	IEnumerator chenggan()
	{
		yield return new WaitForSeconds(shijian / 7);
		yield return new WaitForSeconds(shijian / 7);
		GameObject Obj = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
		var obj = Resources.Load<UnityEngine.AudioClip>("音频/polevault");
		AudioSource audioSource = Obj.GetComponent<AudioSource>();
		audioSource.clip = obj;
		Obj.tag = "ZombieAudio";
		audioSource.Play();
		Destroy(Obj, 5);
		yield return new WaitForSeconds(shijian / 7);
		yield return new WaitForSeconds(shijian / 7);
		// In both endings the shadow comes back, speed becomes 1.1 and state 0, so the unit can
		// eat again.
		if (daduan)
		{
			GameObject bonkPlayer = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
			var bonkClip = Resources.Load<UnityEngine.AudioClip>("音频/bonk");
			AudioSource bonkAudio = bonkPlayer.GetComponent<AudioSource>();
			bonkAudio.clip = bonkClip;
			bonkPlayer.tag = "ZombieAudio";
			bonkAudio.Play();
			Destroy(bonkPlayer, 5);
			Transform childTransform = this.transform.Find("Circle");
			childTransform.gameObject.transform.localScale = new Vector3(0.5604922f, 0.2540468f, 0);
			Animator animator = this.gameObject.GetComponent<Animator>();
			this.walkSpeed = 1.1f;
			animator.speed = 1.1f;
			this.zhuangtai = 0;
			animator.Play("anim_walk");
		}
		else
		{
			yield return new WaitForSeconds(shijian / 7);
			yield return new WaitForSeconds(shijian / 7);
			yield return new WaitForSeconds(shijian / 7);
			Transform childTransform = this.transform.Find("Circle");
			childTransform.gameObject.transform.localScale = new Vector3(0.5604922f, 0.2540468f, 0);
			// The move happens in one step at the end of the jump; there is no tween.
			this.transform.position = new Vector3(this.transform.position.x - juli, this.transform.position.y, this.transform.position.z);
			Animator animator = this.gameObject.GetComponent<Animator>();
			this.walkSpeed = 1.1f;
			animator.speed = 1.1f;
			this.zhuangtai = 0;
			animator.Play("anim_walk");
		}
	}
	/// <summary>
	/// Id 5 fires a projectile every 0.9 s on the ability clock while it has its arm and is not
	/// busy.
	/// </summary>
	void shewandou()
	{
		if (this._shuxingTime > 0.9 && !diaoShou && zhuangtai != 1)
		{
			this._shuxingTime = 0;
			Vector3 hs = this.gameObject.transform.position;
			hs.x += -0.3f;
			hs.y += 0.47411f;
			GameObject zd = ObjectPool.Instantiate(this.pea);
			zd.transform.position = hs;
			zidan shot = zd.GetComponent<zidan>();
			shot.Line = line;
			shot.ID = 3;
			shot.yundongState = 0;
			// Charmed shots use ID 40 and speed 6.666.
			if (isMeihuo)
			{
				shot.ID = 40;
				shot.speed = 6.666f;
			}
		}

	}
	/// <summary>
	/// Id 33 throws a projectile starting 2.8 above itself. _chufaTime from Start is not picked
	/// again here, so the interval stays fixed.
	/// </summary>
	void shewandouCoin()
	{

		// Charmed Id 33 units do not throw.
		if (this._shuxingTime > _chufaTime && !this.falseDie)
		{
			if (isMeihuo)
			{
				return;
			}
			var obj = Resources.Load<UnityEngine.AudioClip>("音频/throw");
			AudioSource audioSource = this.gameObject.GetComponent<AudioSource>();
			audioSource.clip = obj;
			audioSource.Play();
			this._shuxingTime = 0;
			Vector3 hs = this.gameObject.transform.position;
			hs.x += -0f;
			hs.y += 2.8f;
			GameObject zd = ObjectPool.Instantiate(this.pea);
			zd.transform.position = hs;
			zidan shot = zd.GetComponent<zidan>();
			shot.Line = line;
			shot.yundongState = 10;
		}
	}
	/// <summary>
	/// 0.38 s after the animation starts, fires six volleys 0.075 s apart, each three shots at 0°,
	/// +10° and -10°: 18 projectiles.
	/// </summary>
	IEnumerator wandouji()
	{
		yield return new WaitForSeconds(0.38f);
		for (int i = 0; i < 6; i++)
		{
			yield return new WaitForSeconds(0.075f);
			Vector3 hs = this.gameObject.transform.position;
			hs.x += -0.7f;
			hs.y += 1.6f;
			GameObject zdMiddle = ObjectPool.Instantiate(this.pea);
			zdMiddle.transform.position = hs;
			zidan shot = zdMiddle.GetComponent<zidan>();
			shot.Line = line;
			shot.ID = 3;
			shot.yundongState = 4;
			zdMiddle.transform.eulerAngles = new Vector3(0, 0, 0);
			if (isMeihuo)
			{
				shot.ID = 40;
				shot.speed = 6.666f;
			}
			GameObject zdUp = ObjectPool.Instantiate(this.pea);
			zdUp.transform.position = hs;
			shot = zdUp.GetComponent<zidan>();
			shot.Line = line;
			shot.ID = 3;
			shot.yundongState = 4;
			zdUp.transform.eulerAngles = new Vector3(0, 0, 10);
			if (isMeihuo)
			{
				shot.ID = 40;
				shot.speed = 6.666f;
			}
			GameObject zdDown = ObjectPool.Instantiate(this.pea);
			zdDown.transform.position = hs;
			shot = zdDown.GetComponent<zidan>();
			shot.Line = line;
			shot.ID = 3;
			shot.yundongState = 4;
			zdDown.transform.eulerAngles = new Vector3(0, 0, -10);
			if (isMeihuo)
			{
				shot.ID = 40;
				shot.speed = 6.666f;
			}
		}
	}
	/// <summary>
	/// Id 32 fires a volley, then picks the next interval between 2.7 and 4.3 s.
	/// </summary>
	void shewandouJi()
	{
		if (this._shuxingTime > _chufaTime && !this.falseDie)
		{
			this._chufaTime = UnityEngine.Random.Range(2.7f, 4.3f);
			this._shuxingTime = 0;
			this.thisAm.Play("anim_shooting");
			StartCoroutine(wandouji());
		}
	}
	/// <summary>
	/// Every 6 to 11 s, Id 30 enrages the listed Ids in its lane that are "Zombie"-tagged and not
	/// already enraged, headless, dead or mubei. They get walkSpeed 4.3; those not eating also get
	/// the head sprite through bengjifangitem. A charmed caster skips targets that are not charmed.
	/// </summary>
	void emozombie()
	{
		if (_shuxingTime > _chufaTime && !falseDie && ZombieHp > 0)
		{
			this._shuxingTime = 0;
			this._chufaTime = UnityEngine.Random.Range(6.0f, 11.0f);
			Vector3 hs = this.gameObject.transform.position;
			hs.x += -0.3f;
			hs.y += 0.47411f;
			GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
			Instantiate(this.vanishEffect, this.transform.position, UnityEngine.Quaternion.identity);
			for (int i = 0; i < zombies.Length; i++)
			{
				Zombie zombie = zombies[i].GetComponent<Zombie>();
				// Only units in the same lane.
				if (zombie.line == this.line)
				{
					if (zombie.Id == 0 || zombie.Id == 1 || zombie.Id == 2 || zombie.Id == 6 || zombie.Id == 11 || zombie.Id == 12 || zombie.Id == 13 || zombie.Id == 21 || zombie.Id == 28 || zombie.Id == 31 || zombie.Id == 32)
					{
						if (!zombie.isFennu && !zombie.isMubei && !zombie.falseDie && !zombie._die)
						{
							if (!(this.isMeihuo && !zombie.isMeihuo))//魅惑方只影响魅惑的僵尸
							{
								{
									zombie.isFennu = true;
									// walkSpeed is set even while the target eats, so its ExitEat
									// later restores it to 4.3.
									zombie.walkSpeed = 4.3f;
									if (!zombie.isPeng)
									{
										zombie.GetComponent<Animator>().speed = 4.3f;
										SpriteRenderer sp7 = zombie.bengjifangitem.GetComponent<SpriteRenderer>();
										sp7.sprite = zombie.head2;
									}
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Every 6 to 11 s, Id 31 gives Ids 0 and 30 in any lane a first armor of 1000 (max 1100), once
	/// per unit through isEmoTietong.
	/// </summary>
	void emozombie2()
	{
		if (_shuxingTime > _chufaTime && !falseDie && ZombieHp > 0)
		{
			this._shuxingTime = 0;
			this._chufaTime = UnityEngine.Random.Range(6.0f, 11.0f);
			Vector3 hs = this.gameObject.transform.position;
			hs.x += -0.3f;
			hs.y += 0.47411f;
			GameObject[] zombies = GameObject.FindGameObjectsWithTag("Zombie");
			Instantiate(this.vanishEffect, this.transform.position, UnityEngine.Quaternion.identity);
			for (int i = 0; i < zombies.Length; i++)
			{
				Zombie zombie = zombies[i].GetComponent<Zombie>();
				// The 1100 maximum means the first crack shows at 733 HP, below the 1000 it starts
				// with.
				if (zombie.Id == 0 || zombie.Id == 30)
				{
					if (!zombie.isEmoTietong && !(this.isMeihuo && !zombie.isMeihuo))
					{
						if (!zombie.falseDie && !zombie._die)
						{
							zombie.isEmoTietong = true;
							zombie.fangju1.SetActive(true);
							zombie.maxOneDefHp = 1100;
							zombie.oneDefHp = 1000;
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Id 27 throws a unit when not busy and right of x 1, using the same flight, tag and landing
	/// rules as the giant throw. Its interval from Start does not change.
	/// </summary>
	void shewandou5()
	{
		if (this._shuxingTime > _chufaTime && !falseDie && zhuangtai != 1 && this.transform.position.x > 1)
		{
			this._shuxingTime = 0;
			GameObject Obj = Instantiate(GameObject.Find("ausioPlayer"), transform.position, Quaternion.identity);
			Obj.tag = "ZombieAudio";
			var impClip = Resources.Load<UnityEngine.AudioClip>("音频/imp");
			if (UnityEngine.Random.Range(0, 2) == 0)
			{
				impClip = Resources.Load<UnityEngine.AudioClip>("音频/imp2");
			}
			AudioSource audioSource = Obj.GetComponent<AudioSource>();
			audioSource.clip = impClip;
			audioSource.Play();
			Destroy(Obj, 3);
			Vector3 spawnPos = this.gameObject.transform.position;
			spawnPos.x += -1.35f;
			spawnPos.y += 0.7f;
			GameObject itob = UnityEngine.Object.Instantiate(pea, spawnPos, UnityEngine.Quaternion.identity);
			spawnPos.y += 1.65f;
			Instantiate(this.vanishEffect, spawnPos, UnityEngine.Quaternion.identity);
			var zb = itob.GetComponent<Zombie>();
			zb.line = line;
			zb.tag = "kuanggong";
			zb.gameObject.layer = LayerMask.NameToLayer("meihuo");
			// This makes Update force speed 1.5 and cancel effects on the thrown unit during its
			// flight.
			zb._jurenreng = true;
			zb.ZombieHp = 270;
			zb.maxZombieHp = 270;
			// Landing x ranges as in the giant throw: wider near the right edge, closer to the
			// left further left.
			Vector3 endtz = new Vector3(UnityEngine.Random.Range(-2f, 2f), transform.position.y, 0);
			if (this.transform.position.x > 6.4)
			{
				endtz = new Vector3(UnityEngine.Random.Range(-0.3f, 2), transform.position.y, 0);
			}
			if (this.transform.position.x < 4.21)
			{
				endtz = new Vector3(UnityEngine.Random.Range(-2f, 0), transform.position.y, 0);
			}
			if (this.transform.position.x < 3.5)
			{

				endtz = new Vector3(UnityEngine.Random.Range(-2f, -1.7f), transform.position.y, 0);
			}
			itob.transform.DOJump(endtz, 2, 1, 1).SetEase(Ease.OutQuad).OnComplete(() =>//扔出来的小鬼
			{
				zb.tag = "Zombie";
				zb.gameObject.layer = LayerMask.NameToLayer("Zombie");
				this.transform.DOKill();
			});
			main.lineZombieCount[line]++;
			zb.SetSortingOrder((2 * line + 1) * 100 + main.lineZombieCount[line]);
		}
	}
	/// <summary>
	/// Id 17 spawns a unit from pea 0.5 left of itself in its lane, then waits 15 to 18 s. A
	/// charmed caster charms it.
	/// </summary>
	void shewandou3()
	{
		if (this._shuxingTime > _chufaTime && !falseDie && zhuangtai != 1)
		{
			this._chufaTime = UnityEngine.Random.Range(15.0f, 18.0f);
			this._shuxingTime = 0;
			Vector3 hs = this.gameObject.transform.position;
			hs.x += -0.5f;
			hs.y -= 0.266f;
			Zombie zombie = Instantiate(this.pea, hs, UnityEngine.Quaternion.identity).GetComponent<Zombie>();
			zombie.line = this.line;
			main.lineZombieCount[line]++;
			zombie.SetSortingOrder((2 * line + 1) * 100 + main.lineZombieCount[line]);
			// meihuo is called after the sort order is set, and it returns false if the new unit
			// refuses.
			if(this.isMeihuo)
			{
				zombie.meihuo();
			}
		}
	}
	/// <summary>
	/// 1.2 s after the pop: Id 19 first spawns five units at x offsets +0.2, 0, -0.2, -0.4 and
	/// -0.6. Then plants in three lanes take blast damage and this unit is destroyed.
	/// </summary>
	IEnumerator xiaochou()
	{
		yield return new WaitForSeconds(1.2f);
		if (Id == 19)
		{
			// Each spawn waits 0.06 s and joins this lane's sorting order.
			for (int i = 0; i < 5; i++)
			{
				yield return new WaitForSeconds(0.06f);
				Vector3 hs = this.gameObject.transform.position;
				hs.x += 0.2f - i * 0.2f;
				hs.y -= 0.266f;
				Zombie zombie = Instantiate(this.pea, hs, UnityEngine.Quaternion.identity).GetComponent<Zombie>();
				zombie.line = line;
				main.lineZombieCount[line]++;
				zombie.SetSortingOrder((2 * line + 1) * 100 + main.lineZombieCount[line]);
			}
		}
		var plants = GameObject.FindGameObjectsWithTag("LivePlant");
		foreach (GameObject lb in plants)
		{
			Planting plantd = lb.GetComponent<Planting>();
			if (plantd.y == line || plantd.y == line + 1 || plantd.y == line - 1)
			{
				if (plantd.ID != 64)
				{
					if (!plantd.potHavePlant)//不能被炸花盆
					{
						// Hits from 2.4 left to 2.3 right of the unit. Plants with a pumpkin
						// (havePumTime > 0) are also spared, unlike the giant smash.
						if (lb.transform.position.x < this.transform.position.x + 2.3 && lb.transform.position.x > this.transform.position.x - 2.4)
						{
							if (plantd.wudiTime <= 0)
							{
								if (!plantd.dontBoom)
								{
									if (plantd.havePumTime <= 0)
									{
										int finalHurt = 1800;
										//判断爆炸类
										if (plantd.boomTime > 0.2f)
										{
											finalHurt = 0;//,如果是爆炸种植物，伤害置零，如果还是活着那就自爆
										}
										if (plantd.boomTime > 0.2f && plantd.ID == 107)
										{
											finalHurt = 10;
											plantd.BoomAll(true, 50, 2.69f, 1.9f);
										}
										plantd.HP -= finalHurt;
									}
								}
							}
						}
					}
				}
			}
		}
		Vector3 vcsina = this.gameObject.transform.position;
		vcsina.x -= 0.5f;
		vcsina.y += 1.2f;
		Instantiate(vanishEffect, vcsina, UnityEngine.Quaternion.identity);
		// The unit is removed without GetCoin or the death animation.
		Destroy(this.gameObject);
	}
	/// <summary>
	/// Ids 18/19 pop once when their timer passes, if not charmed or busy. Setting zhuangtai 1
	/// blocks another trigger, and for Id 18 it makes the unit immune to damage until removed.
	/// </summary>
	void shewandou4()
	{
		if (this._shuxingTime > _chufaTime && !falseDie && zhuangtai != 1 && !isMeihuo)
		{
			this.ExitEat();
			Animator animator = this.gameObject.GetComponent<Animator>();
			animator.Play("anim_pop");
			// Set after ExitEat, so eating cannot start again during the pop.
			this.zhuangtai = 1;
			animator.GetComponent<AudioSource>().Play();
			StartCoroutine(xiaochou());
		}
	}
	/// <summary>
	/// Ids 13 and 28 fire a default projectile every 9 to 15 s on the ability clock while their arm
	/// is intact.
	/// </summary>
	void shewandou2()
	{
		if (this._shuxingTime > _chufaTime && !diaoShou && zhuangtai != 1)
		{
			this._chufaTime = UnityEngine.Random.Range(9.0f, 15.0f);
			this._shuxingTime = 0;
			Vector3 hs = this.gameObject.transform.position;
			hs.x += -0.3f;
			hs.y += 0.47411f;
			GameObject zd = ObjectPool.Instantiate(this.pea);
			zd.transform.position = hs;
			zidan shot = zd.GetComponent<zidan>();
			shot.Line = line;
		}

	}
	/// <summary>
	/// Newspaper rage: 2.33 s of gasp at animator speed 0.4 in state 1, during which damage is cut
	/// to 1 and freezes are cancelled. Then one of two roars, state 0, paperless walk at 7 (9 for
	/// Id 8) and the head sprite swap.
	/// </summary>
	IEnumerator dubao()
	{
		this.iceTime = 0;
		this._eatTime = 0;
		this._eatTime2 = 0;
		this.isPeng = false;
		Animator am = this.GetComponent<Animator>();
		// A unit already at 0 HP keeps its current animation.
		if (this.ZombieHp > 0)
		{
			am.CrossFade("anim_gasp", 0.0f);
		}
		am.speed = 0.4f;
		// Blocks eating, freeze and the death-by-HP check for the gasp's duration.
		this.zhuangtai = 1;
		yield return new WaitForSeconds(2.33f);
		if (falseDie)
		{
			yield break;
		}
		int ba = UnityEngine.Random.Range(0, 2);
		if (ba == 0)
		{
			var obj = Resources.Load<UnityEngine.AudioClip>("音频/newspaper_rarrgh2");
			GameObject newObject = Instantiate(GameObject.Find("ausioPlayer"));
			newObject.transform.position = this.transform.position;
			newObject.tag = "ZombieAudio";
			AudioSource audioSource = newObject.GetComponent<AudioSource>();
			audioSource.clip = obj;
			audioSource.Play();
			Destroy(newObject, 5);
		}
		if (ba == 1)
		{
			var obj = Resources.Load<UnityEngine.AudioClip>("音频/newspaper_rarrgh");
			GameObject newObject = Instantiate(GameObject.Find("ausioPlayer"));
			newObject.transform.position = this.transform.position;
			newObject.tag = "ZombieAudio";
			AudioSource audioSource = newObject.GetComponent<AudioSource>();
			audioSource.clip = obj;
			audioSource.Play();
			Destroy(newObject, 5);
		}
		// Checked again after the roar, in case the head came off while it played.
		if (falseDie)
		{
			yield break;
		}
		// walkSpeed is set too, so later huifuSpeed and ExitEat calls keep the rage speed.
		this.zhuangtai = 0;
		am.Play("anim_walk_nopaper");
		am.speed = 7;
		this.walkSpeed = 7;
		if (Id == 8)
		{
			am.speed = 9;
			this.walkSpeed = 9;
		}
		SpriteRenderer sp = this.transform.Find("ZOMBIE_HEAD").GetComponent<SpriteRenderer>();
		sp.sprite = this.head2;
	}
	/// <summary>
	/// Plain integer addition; outside a checked context the result wraps on overflow.
	/// </summary>
	internal static int Sum(int a, int b)
	{
		return a + b;
	}
}
