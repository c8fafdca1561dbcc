/*
 * Drives one card sprite through three contexts, chosen by the active scene name and
 * First.gameState. Before a battle (gameState 0), clicks move cards between numbered picker slots
 * and a tray. During a battle, a click starts carrying the card's plant. In the "植物图鉴" and "僵尸图鉴"
 * scenes, hovering shows a preview with name, stats and story text. Start caches Cardproperties,
 * the save data and the scene's First or First2 component. OnMouseDown and shangkacao move cards
 * and leave a greyed copy behind, while Update redraws the cost label and CoolDown overlay every
 * frame and counts down cooldowns only for tray cards in gameState 2. Cards coordinate through
 * static flags and counters, chiefly isPlanting, First.nowGezi and linShiTC.
 */
using System;
using System.Collections;
using System.IO;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.SceneManagement;

/// <summary>
/// The code uses cardState values 0 for a card in its picker slot, 1 for a card in the tray, 5 for
/// the greyed copy left in the picker, and 9 for a card sliding back, which returns to 0 after 0.13
/// seconds.
/// </summary>
public class CardClick : MonoBehaviour
{
	/// <summary>
	/// Cleared on every successful pickup during a battle and set only when the picked card is
	/// temporary, which is destroyed at that moment; being static, it always describes the most
	/// recent pickup of any card.
	/// </summary>
	public static bool linshiC;

	/// <summary>
	/// Only changes the sorting base of a temporary card from 9000 to 7000 in Start.
	/// </summary>
	public bool isPlantIns;

	/// <summary>
	/// Cached in Start and read by nearly every method for plantId, cost, coolDown and nowcoolDown.
	/// </summary>
	private Cardproperties pro;

	/// <summary>
	/// Main Camera object found in Start; it is used only to reach First or First2.
	/// </summary>
	private GameObject kami;

	/// <summary>
	/// Set only in "SampleScene"; OnMouseDown and Update read Sun and call IDTakePlant through it.
	/// </summary>
	private First main;

	/// <summary>
	/// Set only in the two almanac scenes, where OnMouseEnter resolves preview prefabs through it.
	/// </summary>
	private First2 main2;

	/// <summary>
	/// Refreshed on each pickup so the carried plant receives this card's xifenID.
	/// </summary>
	private Cardproperties cp;

	/// <summary>
	/// Last slide tween stored by this component; clicks in the picking phase are ignored while it
	/// is active and playing. The gap-closing loop in OnMouseDown also stores other cards' tweens
	/// here, replacing this card's own.
	/// </summary>
	private Tween _moveTween;

	/// <summary>
	/// Written to the "aaaaa" text on hover.
	/// </summary>
	[Tooltip("名字")]
	[SerializeField]
	[Header("卡片文本")]
	public string namea;

	/// <summary>
	/// Written to the "bbbbb" text on hover, except for plantId 146 and for unfound cards in
	/// "植物图鉴".
	/// </summary>
	[Tooltip("介绍")]
	[SerializeField]
	public string jieshao;

	/// <summary>
	/// Instantiated as a child of the card in Start whenever First.ZUOBIZHE is set.
	/// </summary>
	[Tooltip("作弊预制体")]
	[SerializeField]
	public GameObject zuobi;

	/// <summary>
	/// Adds 75 to the cost in Start when First.BG is 0, 3 or 4, outside the scene "Xuanguan 5".
	/// </summary>
	[Tooltip("是蘑菇吗？")]
	[SerializeField]
	[Header("特殊属性")]
	public bool isMogu;

	/// <summary>
	/// A temporary card costs 0, never cools down, starts an Animator after 20 seconds, is
	/// destroyed after 24 seconds and is consumed when picked up.
	/// </summary>
	[SerializeField]
	[Tooltip("一次性卡牌？")]
	public bool isLinshi;

	/// <summary>
	/// Only 0 gets a random drop position and a fall in Update; any other value keeps the position
	/// the card was given.
	/// </summary>
	[Tooltip("一次性类型")]
	[SerializeField]
	public int linshiID;

	/// <summary>
	/// Guards the Animator add so it happens once rather than on every frame after 20 seconds.
	/// </summary>
	private bool _linshiBool;

	/// <summary>
	/// Distance moved per fall step; overwritten in Start with Random.Range(0.007, 0.02) when
	/// linshiID is 0.
	/// </summary>
	[SerializeField]
	[Tooltip("掉落速度")]
	public float linshiSpeed;

	/// <summary>
	/// Random x of a dropped card, between -4.1 and 8.2.
	/// </summary>
	private float linShiX;

	/// <summary>
	/// Landing height: the card starts 11 units above it and steps down until it is below it.
	/// </summary>
	private float linShiY;

	/// <summary>
	/// Shared by every instance and added to each temporary card's SortingGroup base.
	/// </summary>
	public static int linShiTC;

	/// <summary>
	/// Start never assigns this, so a fresh picker card keeps its serialized value; copies get 5
	/// from shangkacao right after Instantiate.
	/// </summary>
	[Tooltip("卡片的类型")]
	[Header("基础属性")]
	[SerializeField]
	public int cardState;

	/// <summary>
	/// For falling cards this is a step timer reset to 0 after each step, not the card's age;
	/// trueLiveTime holds the age.
	/// </summary>
	[Tooltip("存活时间")]
	[SerializeField]
	public float liveTime;

	/// <summary>
	/// Age of a temporary card; passing 20 and 24 seconds triggers the Animator and destruction.
	/// </summary>
	public float trueLiveTime;

	/// <summary>
	/// Reassigned from IDTakePlant on every hover and pickup, so a value set in the Inspector is
	/// replaced before use.
	/// </summary>
	[Tooltip("对应的植物预设")]
	[SerializeField]
	public GameObject plant;

	/// <summary>
	/// True only on the card being carried; Update keeps that card's overlay grey while it is set,
	/// and every cancel clears it on all cards.
	/// </summary>
	[Tooltip("正在种植中？")]
	[SerializeField]
	public bool thisClick;

	/// <summary>
	/// Picker slot number parsed from the parent name in Start;
	/// GameObject.Find(xuankage.ToString()) locates the slot when the card or its copy goes back.
	/// </summary>
	[Tooltip("选卡格")]
	[SerializeField]
	public int xuankage;

	/// <summary>
	/// Tray slot number, taken from First.nowGezi when picked and decremented when a tray card in a
	/// lower slot is removed.
	/// </summary>
	[Tooltip("选卡格2")]
	[SerializeField]
	public int xuankage2;

	/// <summary>
	/// Greyed clone left in the picker slot while this card sits in the tray; destroyed shortly
	/// after the card returns.
	/// </summary>
	[Tooltip("复制的卡片")]
	[SerializeField]
	public GameObject copyCard;

	/// <summary>
	/// Tracked only for plantId 0.
	/// </summary>
	[Tooltip("最后一次的坐标")]
	[SerializeField]
	public Vector3 lastPos;

	/// <summary>
	/// Static, so at most one carry exists across all cards; any card click or a right-click while
	/// it is set cancels the carry.
	/// </summary>
	public static bool isPlanting;

	/// <summary>
	/// Records whether a picker card's overlay is currently cleared, so Update writes grey or clear
	/// colours only when the card crosses greyY; other grey branches also force it false.
	/// </summary>
	[Header("通用属性")]
	public bool normal;

	public bool normal2;

	public bool normal3;

	/// <summary>
	/// True when plantId appears in data3.scores; unfound cards in "植物图鉴" are greyed and have their
	/// description and stats hidden.
	/// </summary>
	public bool findThis;

	/// <summary>
	/// Save data read once in Start; pingban selects the alternate hiddenY and greyY heights in
	/// Update and OnMouseEnter.
	/// </summary>
	public GameStart.GameData data3;

	public int xiyoudu;

	/// <summary>
	/// Maps an id to a multi-line stat string for the "ccccc" text, with \n separating the lines.
	/// The active scene picks the table: in "僵尸图鉴" ids 0 to 29, elsewhere ids 0 to 153 with no case
	/// 146. Any id outside a table falls through to the empty string at the end. OnMouseEnter calls
	/// it only in the almanac scenes, so the second table is read in "植物图鉴".
	/// </summary>
	private string idTakeShuzhi(int id)
	{
		if (SceneManager.GetActiveScene().name == "僵尸图鉴")
		{
			switch (id)
			{
			case 0:
				return "血量：本体270\n权重：1";
			case 1:
				return "血量：本体270+一类370\n权重：2";
			case 2:
				return "血量：本体270+一类1100\n权重：4";
			case 3:
				return "血量：本体390\n权重：2";
			case 4:
				return "血量：本体500\n权重：3";
			case 5:
				return "伤害：20\n射速：0.9秒\n血量：本体870\n权重：5";
			case 6:
				return "血量：本体270+一类500\n权重：3";
			case 7:
				return "血量：本体370+二类170\n权重：3";
			case 8:
				return "血量：本体2500+二类370\n权重：8";
			case 9:
				return "血量：本体270+一类1300\n权重：5";
			case 10:
				return "血量：本体270+一类3100\n权重：9";
			case 11:
				return "血量：本体270+二类1100\n权重：4";
			case 12:
				return "血量：本体270+一类370+二类1100\n权重：7";
			case 13:
				return "伤害：20\n射速：9~15秒\n血量：本体270+一类370\n权重：4";
			case 14:
				return "血量：本体270+一类370\n权重：4";
			case 15:
				return "血量：本体270+一类370\n权重：4";
			case 16:
				return "血量：本体150\n权重：1";
			case 17:
				return "血量：本体270+一类570\n权重：5";
			case 18:
				return "血量：本体600\n权重：3";
			case 19:
				return "血量：本体1800\n权重：5";
			case 20:
				return "血量：本体500\n权重：3";
			case 21:
				return "血量：本体270+一类1100\n权重：5";
			case 22:
				return "血量：本体2700\n权重：5";
			case 23:
				return "血量：本体3000\n权重：6";
			case 24:
				return "血量：本体7000\n权重：8";
			case 25:
				return "血量：本体2900+一类570\n权重：8";
			case 26:
				return "血量：本体270\n权重：1";
			case 27:
				return "血量：本体3600\n权重：9";
			case 28:
				return "伤害：0\n射速：9~15秒\n血量：本体270+一类800\n权重：3";
			case 29:
				return "血量：本体270+一类1000\n权重：4";
			}
		}
		else
		{
			switch (id)
			{
			case 0:
				return "伤害：20\n射速：1.49秒\n花费：100\n冷却：7.5秒";
			case 1:
				return "一次生产：25\n生产速度：24秒（首次生产3秒）\n花费：50\n冷却：7.5秒";
			case 2:
				return "血量：2900\n单次反伤伤害：15\n花费：75\n冷却：30秒";
			case 3:
				return "伤害：1800\n出土时间：15秒\n花费：25\n冷却：30秒";
			case 4:
				return "伤害：40\n射速：1.49秒\n花费：100\n冷却：7.5秒\n补充：被僵尸无视。豌豆会回旋";
			case 5:
				return "血量：4000\n花费：50\n冷却：30秒";
			case 6:
				return "血量：15\n伤害：20\n射速：0.8秒\n花费：25\n冷却：7.5秒\n补充：每次攻击血量-1";
			case 7:
				return "伤害：50\n射速：3秒\n花费：175\n冷却：12.5秒\n补充：25%击退约1格，75%眩晕0.9秒";
			case 8:
				return "伤害：20\n射速：3秒\n花费：50\n冷却：3秒";
			case 9:
				return "伤害：20*4\n射速：3秒\n花费：200\n冷却：7.5秒";
			case 10:
				return "伤害：中等范围群攻1800\n花费：150\n冷却：50秒";
			case 11:
				return "生产阳光：25*5\n花费：0\n冷却：40\n补充：被僵尸无视";
			case 12:
				return "伤害：1800\n血量：4000\n花费：125\n冷却：50秒";
			case 13:
				return "伤害：20\n最慢攻速:0.672秒\n血量：2000\n初始血量：1800\n自身回复：35\n花费：250\n冷却：15\n补充：攻速=当前血量/2000*0.672";
			case 14:
				return "伤害：100*16*30\n花费：125\n冷却：55\n补充：每0.1s发射16个子弹，共发射30圈子弹，发射完后过一会退场";
			case 15:
				return "伤害：20*2\n射速：1.5秒\n花费：250\n冷却：25\n种植类型：水地\n补充：跟踪子弹";
			case 16:
				return "一次生产：15\n生产速度：24秒（首次生产3秒）\n花费：25\n冷却：10秒\n补充：能种在非草地上；能种植植物";
			case 17:
				return "花费：50\n冷却：10\n补充：能种在非草地上；能种植水生植物";
			case 18:
				return "伤害：小范围群攻80\n射速：3.5秒\n花费：150\n冷却：10秒\n种植类型：水地\n补充：跟踪子弹";
			case 19:
				return "一次生产：25+1/4概率额外生产15\n生产速度：24秒（首次生产3秒）\n花费：50\n冷却：7.5秒";
			case 20:
				return "伤害：20\n射速：1.49秒\n射程：前方三格\n花费：0\n冷却：7.5秒\n补充：蘑菇，白天阳光增加75";
			case 21:
				return "伤害：20\n额外效果：寒冷，使僵尸减速\n射速：2.3秒\n射程：前方三格\n花费：0\n冷却：8.5秒\n补充：蘑菇，白天阳光增加75";
			case 22:
				return "伤害：20\n额外效果：寒冷，使僵尸减速\n射速：3秒\n花费：125\n冷却：7.5秒";
			case 23:
				return "伤害：中等范围群攻390\n额外效果：寒冷，使僵尸减速\n花费：75\n冷却：8.5秒";
			case 24:
				return "伤害：10\n额外效果：中毒，使僵尸减速并每秒造成15伤害，不可叠加\n射速：4.3秒\n花费：225\n冷却：10秒\n补充：优先攻击未中毒的僵尸";
			case 25:
				return "礼盒正常不会出现在牌库中";
			case 26:
				return "伤害：25+小范围群攻15\n射速：1.49秒\n花费：175\n冷却：7.5秒";
			case 27:
				return "伤害：20+25+小范围群攻15\n额外效果：寒冷，使僵尸减速\n射速：1.49秒\n花费：275\n冷却：7.5秒\n补充：火焰子弹更慢，所以会立刻解冻";
			case 28:
				return "伤害：25+小范围群攻15\n额外效果：寒冷，使僵尸减速\n射速：1.49秒\n花费：175\n冷却：7.5秒";
			case 29:
				return "伤害：前方约两格半群攻300\n攻速：2秒\n初始攻速：1秒\n血量：900\n花费：0\n冷却：3.5秒\n补充：在场每秒花费10阳光，阳光不足50自动退场";
			case 30:
				return "血量：3000\n花费：25\n冷却：9秒\n补充：每只僵尸有1/3的概率无视";
			case 31:
				return "伤害：10*（2~4）\n射速：0.65秒\n花费：200\n冷却：10秒";
			case 32:
				return "伤害：秒杀*6\n射速：15秒\n花费：100\n冷却：10秒";
			case 33:
				return "一次生产：15,长大后25\n生产速度：24秒（首次生产3秒）\n花费：25\n冷却：7.5秒\n补充：长大时间90秒。蘑菇，白天阳光增加75";
			case 34:
				return "伤害：20\n射速：1.49秒\n花费：25\n冷却：7.5秒\n补充：当有僵尸靠近时会胆小。蘑菇，白天阳光增加75";
			case 35:
				return "伤害：小范围群攻1800\n花费：50\n冷却：50秒";
			case 36:
				return "伤害：小范围群攻1800\n花费：0\n冷却：25秒\n补充：滞空后等待8秒后下落";
			case 37:
				return "伤害：20*4\n射速：1.49秒\n花费：325\n冷却：10秒";
			case 38:
				return "伤害：20*4，更多移至补充\n射速：1.49秒\n花费：450\n冷却：10秒\n补充：初始花费225阳光，进场即返75。普攻为伤害40的斜向/跟踪星星，四次普功后强化一枚伤害200、带小范围击退的大星星。";
			case 39:
				return "伤害：中等范围群攻90\n射速：4.3秒\n花费：200\n冷却：30秒\n补充：被僵尸无视。会炸掉范围内其他的全息植物";
			case 40:
				return "伤害：90+3*60\n射速：在1.33秒和3.33秒之间切换\n花费：225\n冷却：10秒\n补充：子弹命中时，对僵尸附加感电";
			case 41:
				return "花费：25\n冷却：6秒\n补充：能种在非草地上；能种植植物";
			case 42:
				return "一次生产：15\n生产速度：24秒（首次生产3秒）\n花费：-25\n冷却：20秒";
			case 43:
				return "伤害/20：200\n射速：随机\n花费：91\n冷却：7.5秒\n补充：每次攻击后会随机下一次攻击的攻击速度";
			case 44:
				return "伤害：20*12\n射速：12秒\n花费：0\n冷却：3.5秒\n补充：点击可花费350阳光将攻速改变为1.5秒";
			case 45:
				return "咀嚼速度：35秒\n花费：150\n冷却：7.5秒";
			case 46:
				return "伤害：大范围群攻1800\n射速：7秒\n花费：175\n冷却：50秒\n在场时，cd无法降低。种植时会附带三个寒冰追踪射手。发射六次子弹后，会进入25秒的休息时间。";
			case 47:
				return "没有这个植物";
			case 48:
				return "伤害：60+中等范围群攻20\n射速：3秒\n花费：300\n冷却：7.5秒";
			case 49:
				return "伤害：60+中等范围群攻20\n额外效果：中毒，使僵尸减速并每秒造成15伤害，不可叠加\n射速：3秒\n花费：650\n冷却：7.5秒";
			case 50:
				return "伤害：中等范围群攻38\n射速：3.9秒\n血量：8000\n单次反伤伤害：20\n花费：175\n冷却：30秒\n补充：可以逼出矿工；无法锁定在自己身前两格的僵尸";
			case 51:
				return "伤害：15\n射速：0.57秒\n射程：前方三格\n花费：150\n冷却：7.5秒\n血量上限：5000\n补充：子弹可以穿透。攻击时，恢复自身以及前方两格的植物35血量";
			case 52:
				return "血量：900\n花费：175\n冷却：7.5秒";
			case 53:
				return "伤害：30\n攻速：0.5秒\n血量：8000\n花费：75\n冷却：30秒";
			case 54:
				return "一次生产：15*14\n生产速度：45秒（首次生产7-12秒）\n花费：50\n冷却：12秒\n每种植一次此植物，花费+75；有时费用会重置";
			case 55:
				return "伤害：50\n攻速：1.33秒\n血量：400\n花费：50\n冷却：12秒\n补充：击中僵尸时生产15阳光。在场时，每一秒血量-15，当血量低于50时离场";
			case 56:
				return "伤害：20\n射速：1.49秒\n花费：75\n冷却：7.5秒\n补充：当有僵尸靠近时会变为其他植物，僵尸离开后恢复";
			case 57:
				return "花费：75\n冷却：7.5秒\n补充：消除掉该行自身附近的僵尸子弹";
			case 58:
				return "伤害：大范围群攻1800\n花费：125\n冷却：炸死0只僵尸时，冷却为0秒；1只僵尸，冷却3秒；2只，5秒；3只，7秒；>3，10秒；>6，20秒；>9，38秒；>15，50秒";
			case 59:
				return "伤害：小范围群攻200\n花费：25\n冷却：3秒";
			case 60:
				return "伤害：全屏20\n额外效果：冰冻，全屏僵尸静止10秒，结束后寒冷10秒\n花费：75\n冷却：50秒\n补充：蘑菇，白天阳光增加75";
			case 61:
				return "伤害：30\n花费：0\n冷却：2.75秒\n补充：被僵尸无视。攻击范围很小";
			case 62:
				return "伤害：小范围群攻1800+20*34*15\n花费：200\n冷却：50秒";
			case 63:
				return "伤害：大范围群攻1800\n花费：125\n冷却：50秒\n补充：炸完留坑。蘑菇，白天阳光增加75";
			case 64:
				return "花费：-10\n冷却：0秒\n补充：你知道我要说什么";
			case 65:
				return "伤害：1800\n出土时间：7.5秒\n花费：75   冷却：30秒\n补感电：附加感电的僵尸会在短暂延迟后对自身造成180点伤害，随后将感电状态传染给中等范围内未感电的僵尸。若无可传染目标，则感电消失。感电无法叠加";
			case 66:
				return "伤害：20*3\n攻速：1.49秒\n花费：325\n冷却：7.5秒\n补充：有边路补偿";
			case 67:
				return "伤害：20   攻速：1.49秒\n花费：25   冷却：10秒\n补充：附加感电的僵尸会在短暂延迟后对自身造成180点伤害，随后将感电状态传染给中等范围内未感电的僵尸。若无可传染目标，则感电消失。感电无法叠加。蘑菇，白天阳光增加75";
			case 68:
				return "伤害：20*2\n攻速：1.49秒\n花费：200\n冷却：7.5秒\n补充：有边路补偿";
			case 69:
				return "伤害：20*3*4\n攻速：1.49秒\n花费：700\n冷却：7.5秒\n补充：有边路补偿";
			case 70:
				return "花费：0\n冷却：25秒\n额外效果：冰冻，使小范围内的僵尸静止10秒";
			case 71:
				return "伤害：大范围群攻1800\n花费：175\n冷却：50秒\n补充：炸完点燃范围内的豌豆，并留下一个火炬树桩。蘑菇，白天阳光增加75";
			case 72:
				return "伤害：小范围群攻1800+大范围群攻1800\n花费：150\n冷却：50秒\n补充：滞空后等待12秒后下落造成大范围爆炸";
			case 73:
				return "花费：100\n冷却：30秒";
			case 74:
				return "伤害：20*4\n射速：1.49秒\n花费：100\n冷却：7.5秒";
			case 75:
				return "伤害：40*4\n射速：1.49秒\n花费：325\n冷却：15秒\n补充：被僵尸无视。";
			case 76:
				return "伤害：正常20，击中寒冷的敌人60，击中冰冻的敌人200\n射速：1.7秒\n冰冻，命中的僵尸静止2秒，结束后寒冷3秒\n花费：200\n冷却：10秒";
			case 77:
				return "伤害：150\n攻速：5秒\n花费：325   冷却：10秒\n补充：附加感电的僵尸会在短暂延迟后对自身造成180点伤害，随后将感电状态传染给中等范围内未感电的僵尸。若无可传染目标，则感电消失。感电无法叠加。";
			case 78:
				return "血量：4000\n花费：75\n冷却：30秒\n补充：可以逼出矿工";
			case 79:
				return "伤害：20\n射速：3.5秒\n花费：150\n冷却：7.5秒";
			case 80:
				return "伤害：秒杀*6\n射速：15秒\n花费：175\n冷却：15秒\n补充：可以秒杀自身、其余植物、子弹、僵尸";
			case 81:
				return "花费：75\n冷却：35秒";
			case 82:
				return "伤害：20*3\n射速：1.8秒\n花费：75\n冷却：7.5秒\n补充：有防具僵尸额外造成30+防具当前血量*0.2伤害\n对无防具的僵尸附加5秒的毒";
			case 83:
				return "花费：150\n冷却：30秒";
			case 84:
				return "血量：4000\n花费：25\n冷却：7.5秒";
			case 85:
				return "伤害：10*（4~8）\n射速：0.45秒\n花费：300\n冷却：10秒";
			case 86:
				return "伤害：10\n射速：2.5秒\n额外效果：冰冻，击中的僵尸静止五秒\n花费：200\n冷却：7.5\n种植类型：水地\n补充：跟踪子弹，优先瞄准未冰冻的僵尸";
			case 87:
				return "伤害：20\n射速：1.49秒\n射程：前方四格\n花费：75\n冷却：7.5秒\n补充：群体伤害。蘑菇，白天阳光增加75";
			case 88:
				return "伤害：20\n射速：1.49秒\n额外效果：寒冷，使僵尸减速\n射程：前方四格\n花费：125\n冷却：7.5秒\n补充：群体伤害。蘑菇，白天阳光增加75";
			case 89:
				return "伤害：20/被感电僵尸150\n射速：1.49秒\n射程：前方四格\n花费：150\n冷却：7.5秒\n补充：群体伤害。攻击的每只僵尸有六分之一概率附着感电。感电的特性详见其他感电植物，此处不再重复。蘑菇，白天阳光增加75";
			case 90:
				return "一次生产：25，若成功吸血则额外生产25*3\n生产速度：24秒（首次生产3秒）\n花费：50\n冷却：7.5秒";
			case 91:
				return "花费：0\n冷却：30秒\n吃掉的僵尸进入阳光状态，被攻击时产生15阳光；一个阳光豆可以给予10层阳光";
			case 92:
				return "一次生产：25*2\n生产速度：24秒（首次生产3秒）\n花费：100\n冷却：7.5秒";
			case 93:
				return "伤害：160\n花费：50\n冷却：7.5秒\n补充：点击植物，消耗15阳光发射子弹";
			case 94:
				return "伤害：随机\n射速：1.49秒\n花费：175\n冷却：10秒";
			case 95:
				return "血量：8000\n花费：125\n冷却：30秒\n补充：不会被撑杆跳过";
			case 96:
				return "血量：1000\n花费：25\n冷却：15秒\n补充：被除巨人、蹦极外的僵尸无视。不会被撑杆跳过";
			case 97:
				return "血量：8000\n花费：150\n冷却：30秒\n补充：没有被啃咬时，每秒恢复420血量。不会被撑杆跳过";
			case 98:
				return "血量：20000\n花费：250\n冷却：30秒\n补充：不会被撑杆跳过";
			case 99:
				return "额外效果：中毒，使僵尸减速并每秒造成15伤害，不可叠加\n花费：0\n冷却：30秒";
			case 100:
				return "伤害：600+500*5\n花费：125\n冷却：40秒";
			case 101:
				return "伤害：秒杀\n攻速：2秒或5秒\n范围：2.5格或1格\n花费：150\n冷却：10秒";
			case 102:
				return "花费：250\n冷却：7.5秒";
			case 103:
				return "血量：8000\n花费：150\n冷却：15秒\n补充：啃咬的僵尸寒冷。血量剩余一半以上时，不会被撑杆跳跃";
			case 104:
				return "伤害：全屏20\n额外效果：冰冻，全屏僵尸静止10秒，结束后寒冷10秒\n花费：100\n冷却：65秒\n补充：蘑菇，白天阳光增加75，点击造成的冻结时间大约为3.5秒";
			case 105:
				return "伤害：90\n射速：3秒\n花费：175\n冷却：15秒\n补充：死亡后对3*3范围造成1100的爆炸伤害";
			case 106:
				return "伤害：150\n射速：3.2秒\n花费：225\n冷却：7.5秒\n补充：死亡后变成地刺，伤害115，射速1.39秒";
			case 107:
				return "花费：150\n冷却：7.5秒\n补充：让自身和前后两格的植物免疫爆炸。自身受到爆炸伤害后，对周围3*3范围造成50爆炸伤害，自身扣除10生命";
			case 108:
				return "伤害：20*6\n射速：2秒\n花费：100\n冷却：7.5秒\n补充：至少有三颗子弹会命中僵尸";
			case 109:
				return "伤害：120*3\n射速：2秒\n花费：350\n冷却：15秒\n补充：子弹不会被浪费。有概率产生金苹果，另僵尸眩晕0.66秒";
			case 110:
				return "伤害：80；对寒冷：160；对冰冻：400\n射速：3.3秒\n花费：250\n冷却：7.5秒\n补充：攻击僵尸使范围内僵尸冰冻5s，再次命中解除冰冻并造成高额伤害（400）";
			case 111:
				return "伤害：20\n射速：1.5秒\n花费：100\n冷却：7.5秒\n补充：至少有三颗子弹会命中僵尸\n补充：蘑菇，白天阳光增加75";
			case 112:
				return "伤害：20\n射速：3秒\n花费：0\n冷却：7.5秒\n补充：优先锁定最后的僵尸；有概率胡乱投掷";
			case 113:
				return "伤害：50*4\n射速：2.3秒\n花费：225\n冷却：7.5秒\n补充：25%击退约1格，75%眩晕0.9秒";
			case 114:
				return "一次生产：25,长大后50\n生产速度：24秒（首次生产3秒）\n花费：25\n冷却：7.5秒\n补充：长大需月夜升级。蘑菇，白天阳光增加75";
			case 115:
				return "伤害：单体20*2/群伤80\n月夜升级伤害：单体20*2/群伤0\n射速：1.5秒;花费：175;冷却：15\n种植类型：水地\n补充：跟踪子弹\n额外效果：升级后子弹可挂毒，使僵尸减速并每秒造成15伤害，不可叠加";
			case 116:
				return "生产阳光：见简介\n花费：50\n冷却：50\n补充：被僵尸无视";
			case 117:
				return "伤害：20\n射速：3.3秒\n花费：125\n冷却：7.5秒\n补充：每次点击有5%几率进入kmj或kkkkkkmj状态，发射15*4/15*13颗子弹。每次攻击完后也有2%几率进入";
			case 118:
				return "生产阳光：25*2\n花费：首次50，之后125\n冷却：10\n射速：7\n伤害：30*4\n补充：可点燃经过的子弹；每2.9s让灼烧周围3*3僵尸，给予40伤害";
			case 119:
				return "伤害：20*2/20*4\n射速：1.49/1.8秒\n花费：150\n冷却：7.5秒";
			case 120:
				return "伤害：20*6\n射速：1.52秒\n花费：200\n冷却：10秒\n补充：有概率开大:每次普通攻击后都会使开大概率增加0.8%；开大后发射的子弹由等级决定，1级6*7，2级15*6，3级25*6";
			case 121:
				return "伤害：20*6\n射速：1.5秒\n花费：475\n冷却：7.5\n种植类型：水地\n补充：跟踪子弹";
			case 122:
				return "花费：75\n冷却：40";
			case 123:
				return "花费：25\n冷却：50";
			case 124:
				return "血量：20000;单次反伤伤害：300;\n花费：75;冷却：30\n补充：蹦极偷/铲掉也可以触发全屏秒杀。血量>20%时，每3s扣除980血量:血量小于20001/13334/6667时生产1/2/3个阳光；血量<20%时，每秒回复150血量";
			case 125:
				return "血量：4000\n花费：125\n冷却：30";
			case 126:
				return "血量：1000\n花费：50\n冷却：7.5";
			case 127:
				return "伤害：20+30\n血量：1000\n攻速：僵尸离得越近越快，最快0.6，最慢2.7\n花费：150\n冷却：7.5\n被剑攻击到的僵尸会进入3s的寒冷，有20%的概率进入0.6s的冰冻";
			case 128:
				return "花费：100\n冷却：15\n补充：有概率变身为其他稀有度的植物，稀有度越高，概率越低";
			case 129:
				return "一次生产：15\n生产速度：24秒（首次生产3秒）\n花费：50\n冷却：9秒\n补充：飞天植物，可以种植在任何地方";
			case 130:
				return "伤害：20*5\n射速：3秒\n花费：175\n冷却：25秒\n补充：跟踪子弹；飞天植物，可以种植在任何地方";
			case 131:
				return "射速：50秒\n花费：100\n冷却：50秒";
			case 132:
				return "伤害：比较随机，但是挺高的哈哈\n花费：125\n冷却：50秒";
			case 133:
				return "花费：125\n冷却：7.5秒";
			case 134:
				return "血量：2900\n伤害：前方约一格半群攻350\n伤害：攻速：2.3秒\n花费：25\n冷却：20秒\n补充：蘑菇，白天阳光增加75";
			case 135:
				return "一次生产：15+25+50\n生产速度：24秒（首次生产3秒）\n花费：125\n冷却：9秒";
			case 136:
				return "花费：175\n冷却：50秒\n补充：飞天植物，可以种植在任何地方；每秒为自身格子的每个植物恢复137.5血量；自身被僵尸无视";
			case 137:
				return "血量：5000，刚种植1000\n花费：150\n冷却：30\n补充：每秒吸取自身内部的非花盆、飞天植物的85%生命值，并为自身恢复吸取生命值的70%的生命值";
			case 138:
				return "血量：10000\n花费：75\n冷却：21秒\n补充：不会被撑杆跳过.当被攻击时进入无敌状态，每秒恢复150血量；没被攻击时自身每秒会扣除450血量；每8秒会生成一个恶魔僵尸";
			case 139:
				return "射速：26秒\n花费：125\n冷却：10秒\n每次攻击时，生产一只魅惑的普通/路障/铁桶僵尸";
			case 140:
				return "血量：300\n花费：75\n冷却：7.5\n伤害：10*（2~4）\n射速：0.65秒";
			case 141:
				return "简介写的很清楚，看简介";
			case 142:
				return "伤害：90\n射速：1.49秒\n射程：前方四格\n花费：100\n冷却：7.5秒\n补充：群体伤害。蘑菇，白天阳光增加75";
			case 143:
				return "伤害：175/100\n射速：1.49秒/2.6秒\n射程：上中下三行前方四格/上中下三行\n花费：225\n冷却：7.5秒\n补充：群体伤害。蘑菇，白天阳光增加75";
			case 144:
				return "伤害：100/200\n射速：3秒/4.5秒\n花费：200\n冷却：7.5秒\n补充：月夜升级后群体伤害，但击退范围略微降低。";
			case 145:
				return "射速：45秒\n花费：50\n冷却：30秒\n补充：飞天植物，可以种植在任何地方";
			case 147:
				return "伤害：40\n射速：3.3秒\n花费：25\n冷却：12秒";
			case 148:
				return "伤害：600+中等范围群攻200\n射速：3秒\n花费：800\n冷却：7.5秒";
			case 149:
				return "一次生产：25,升级后50\n生产速度：24秒（首次生产3秒）\n花费：25\n冷却：7.5秒";
			case 150:
				return "花费：100\n冷却：10秒";
			case 151:
				return "花费：-25\n冷却：5秒\n补充：可以放置在任何地方";
			case 152:
				return "花费：75\n冷却：40\n补充：魅惑有40%概率成功，若失败：将此僵尸变为巨人僵尸";
			case 153:
				return "花费：225\n冷却：7.5秒\n攻速：16秒";
			}
		}
		// Reached for any id without a case, for example 30 in the first table or 146 in the
		// second, so the text field ends up empty.
		return "";
	}

	/// <summary>
	/// Uses the same scene switch as idTakeShuzhi to give the story text for "ddddd". The first
	/// table covers ids 0 to 36. The second covers 0 to 163 but has no case 25, 47 or 146, and
	/// returns an explicit empty string for 154 to 163, so those ids behave like missing ones. The
	/// order of cases, such as 103 before 102, has no effect on a switch.
	/// </summary>
	private string idTakeStory(int id)
	{
		if (SceneManager.GetActiveScene().name == "僵尸图鉴")
		{
			switch (id)
			{
			case 0:
				return "这种僵尸喜爱脑髓，贪婪而不知足。脑髓，脑髓，脑髓，夜以继日地追求着。老而臭的脑髓？腐烂的脑髓？都没关系。僵尸需要它们。";
			case 1:
				return "和其他僵尸一样，路障头僵尸盲目地向前。但某些事物却使他停下脚步，捡起一个交通路障，并固实在自己的脑袋上。是的，他很喜欢参加聚会。";
			case 2:
				return "铁桶头僵尸经常戴着水桶，在冷漠的世界里显得独一无二。但事实上，他只是忘记了，那铁桶还在他头上而已。";
			case 3:
				return "愤怒僵尸的怒火并不持久，因为他总会在敲打植物的同时锤到自己的脑袋。\n——星河旅人";
			case 4:
				return "一些僵尸渴望走得更远、得到更多，这也促使他们由普通成为非凡。那就是撑杆僵尸。";
			case 5:
				return "有的僵尸不仅渴望走得更远，更希望看得更广，于是他们换上美瞳，装备武器，迈上了另一层华丽的阶梯。这就是子弹撑杆僵尸，他就是这样。\n——星河旅人";
			case 6:
				return "是镀了金的铁桶，还是金色的塑料桶，不管是什么，在被别人发现自己的桶不是真的金桶之后，金桶僵尸会试图毁灭所有发现这一事实的人。\n——晨雾行者";
			case 7:
				return "读报僵尸，他正痴迷于完成他的数独难题。难怪他这么反常。";
			case 8:
				return "知识的涌入让读报僵尸的大脑产生了惊人的变化，现在的他喜爱挑战高难数独，阅读长篇报道，和亲自挑选品质更优的脑子。\n——星河旅人";
			case 9:
				return "在球场上，橄榄球僵尸表现出110%的激情，他进攻防守样样在行。虽然他完全不知道橄榄球是什么。";
			case 10:
				return "黑橄榄的盔甲原先并不是黑色的，而一切都只是因为他考试时经常忘记带备用的黑色墨水，于是干脆把黑墨水涂在自己经常穿的盔甲上。而他却没有考虑要如何使用盔甲上干涸已久的墨水\n——北岸灯塔";
			case 11:
				return "铁栅门僵尸上次拜访过的房主防守并不专业，在吃掉那房主的脑子后拿走了他家的铁栅门。";
			case 12:
				return "彩虹门僵尸上回拜访了正在开派对的房主，这让他成功获得了一顶派对帽并把网门涂成彩色——只是颜料脱落的问题有点严重。\n——云端信使";
			case 13:
				return "很难说为什么僵尸能学会魔法，或许他们还保留着肌肉记忆？但是很明显他们还是不能给自己变出脑子。——晨雾行者";
			case 14:
				return "矿工僵尸每周花费三天时间来申请他的挖掘许可证。";
			case 15:
				return "他不慎弄丢了挖掘许可证…的一半。\n——星河旅人";
			case 16:
				return "小鬼僵尸虽然瘦小，却很结实。他们精通僵尸柔道，僵尸空手道和僵尸关节技。另外，他还会吹口琴。";
			case 17:
				return "这是一个精致的“小大人”，除了他们自己以外，没人知道这里面藏了几只小鬼。你应当祈祷在万圣节才碰上他们，除非你的脑花是甜的。\n——山间晚风";
			case 18:
				return "这种僵尸令人不寒而栗，不是因为他的冰冷身躯而是因为他的疯狂。";
			case 19:
				return "也许这家伙比起小丑更适合去当一个魔术师，因为没人知道他是怎么把这么多小鬼塞进一个小盒子里的。\n——青石小径";
			case 20:
				return "蹦极僵尸最爱冒险。毕竟，如果你不再活着，那再体验次死亡又有何妨呢？";
			case 21:
				return "不管靶子铁桶僵尸在铁桶上画这样的装饰是出于什么目的，他确实成功吸引了许多僵尸的注意。顺带一提，后来他被僵尸空军部队拘留了。\n——青石小径";
			case 22:
				return "黑暗蹦极僵尸追寻着真正的黑暗，于是他们从天而降，带来恐惧，以及逃离太阳。——星河旅人";
			case 23:
				return "当伽刚特尔走动的时候，大地在震颤。当他悲叹的时候，所有的僵尸都沉寂了。他是僵尸们梦想成为的偶像。不过呢，他到现在还没交到女朋友。";
			case 24:
				return "红眼伽刚特尔在僵尸大本营就是霸者的存在，甚至连他们自己人，都会躲着他们绕道而行";
			case 25:
				return "强壮如巨人僵尸，也有一颗未泯的童心，看得出来，在分到礼盒的时候，他的嘴角就已经压不下去了\n——山间晚风";
			case 26:
				return "“这家伙从哪出来的？”植物们最初只是把他当做一个打包的很精致的普通僵尸，直到……\n——山间晚风";
			case 27:
				return "这是僵王博士在研究仿生学器械重要的一大步。那么这家伙有什么用呢？飞起来拉雪橇？这太难了，不过目前可以让小鬼僵尸飞起来。\n——山间晚风";
			case 28:
				return "众所周知僵尸并不会魔法，他们只是拿着根棍子而已。真正在释放魔法的其实是他们头上的帽子。\n——青石小径";
			case 29:
				return "尽管冬日僵尸表示在前院从天而降更能给大家惊喜，但是大家一致认为是冬日僵尸日益增长的体重导致他早已钻不进烟囱并且让机械麋鹿罢工。\n—橘子汽水";
			case 30:
				return "据说受到恶魔僵尸诅咒的僵尸死后会成为他的奴仆，僵尸们遇见他就会突然狂暴起来，一半是因为恶魔僵尸的威压，一半是因为跑得慢的要洗他那肮脏的披风。\n—橘子汽水";
			case 31:
				return "恶魔铁桶僵尸总戴着那只锈迹斑斑的铁桶，一半是为了在尸潮里彰显自己的恐怖存在感，一半是因为其他恶魔铁桶僵尸把这桶扣在他头上的。\n—橘子汽水";
			case 32:
				return "超级机枪僵尸无疑是植物僵尸中最强大的存在。“欲戴皇冠必先承其重。”这句话对植物僵尸同样适用，面对大量子弹的后坐力，不少僵尸在学会发射大量子弹之前就学会了后撤步。\n—橘子汽水";
			case 33:
				return "土豪橄榄球僵尸名副其实地有“钞”能力，面对他时一定要小心头顶。\n——青石小径";
			case 34:
				return "不管从任何角度来看都只是一个普通的墓碑……这玩意是怎么冒出来的？\n—青石小径";
			case 35:
				return "来自地狱的墓碑，“如果你怕与其他墓碑的主人不熟，就住在这，你和他们很快就熟了。”墓上的地狱笑话。\n—橘子汽水";
			case 36:
				return "“给我阳光，我还你更多阳光；给我脑子，我一定会还你更多脑子。”墓上写着。\n—橘子汽水";
			}
		}
		else
		{
			switch (id)
			{
			case 0:
				return "一棵植物，怎么能如此快地生长，并发射如此多的豌豆呢？豌豆射手：“努力工作，奉献自己，再加上一份阳光，高纤维和氧化碳均衡搭配，这种健康早餐让一切成为可能。”";
			case 1:
				return "向日葵情不自禁地和着节拍起舞。是什么节拍呢？嗨，是大地自己用来提神的爵士节拍，这种频率的节拍，只有向日葵才能听到。";
			case 2:
				return "某天，尖刺坚果在玩保龄球时没注意到草坪上的地刺王，于是他的身上就有了几根刺。不过也挺好，毕竟能扎得僵尸满口血。\n——纸飞机";
			case 3:
				return "一些人说土豆雷很懒，因为他总是把所有事情留到最后。土豆雷才没空理他们，他正忙着考虑他的投资战略呢。";
			case 4:
				return "靠着不被发现的特性，全息豌豆射手已经当特工很久了。\n只是每当他以为自己天下无敌的时候，就会出现一个爆炸炸掉他的底座。\n——晨雾行者";
			case 5:
				return "坚果墙：“人们想知道，经常被僵尸啃的感觉怎样？他们不知道，我有限的感官，只能让我感到一种麻麻的感觉，像是，令人放松的背部按摩。”";
			case 6:
				return "生命几近消逝，但是属于豌豆的意志让他抬起头来——\n“收下吧，这是我最后的豌豆了。”\n——晨雾行者";
			case 7:
				return "原始豌豆不懂其他植物的语言，也不理解僵尸入侵的目的，但她乐于对抗僵尸，只因体会到了40万年前狩猎的乐趣。\n——星河旅人";
			case 8:
				return "一些豌豆射手摔伤了，把身体都摔变形了。园艺师建议恢复期里不要发射豌豆，不过它们发现了另一种打击僵尸的方法。\n——云端信使";
			case 9:
				return "机枪投手的枪管被人偷走了，于是他只能把自己的子弹扔出去\n——纸飞机";
			case 10:
				return "“我要‘爆’开了，”樱桃一号说。“不，我们是要‘炸’开了！”它哥哥樱桃二号说。经过激烈的商议之后，他们才统一“爆炸”这个说法。";
			case 11:
				return "这是草坪上最受欢迎的植物，每当他开口，大家都会眼前一亮，他也是草坪上最阳光的植物，毕竟他除了阳光，一无所有。\n——山间晚风";
			case 12:
				return "据野史记载，戴夫当初靠他夺得了厨艺争霸赛的冠军，他凭什么？评委给出的反馈是好吃到“爆”，吃过他的没有给出过一条差评！\n——山间晚风";
			case 13:
				return "你可以在任何地方看到龙舌兰练剑的身影：水池边、屋顶上、还有在植委会缴纳罚款时。\n——纸飞机";
			case 14:
				return "据说他曾一口吞下了一整道彩虹——就像吸面条一样。这个故事让不少人对他产生了畏惧，是的，谁要是敢惹他，那就非要给点颜色看看！\n——山间晚风";
			case 15:
				return "“嗷！”香蒲说。“嗷！嗷！嗷！这让你困惑么？你不会就因为我名字里有猫还有我看着像只猫就期待我喵喵喵的叫？这里可不是这样滴~~我可拒绝被随便归类。";
			case 16:
				return "阳光花盆是向日葵的歌迷，他的家里摆满了向日葵的各种东西，新专辑、新海报……他甚至在自己身上围了一圈花瓣表明自己歌迷的身份。\n——纸飞机";
			case 17:
				return "“我真是脑子进水了才会打赌往脑子里灌水，”水盆抱怨道，“现在我脑子真进水了。”\n——纸飞机";
			case 18:
				return "你可以在水池边听到爆炸猫尾草的叫声：“嗷！”，估计他又点了爆辣的菜吧，明明他吃不了一点辣。\n——纸飞机";
			case 19:
				return "可爱向日葵总是打扮得美美的，时不时对着大家做一个Wink。“这么可爱真是抱歉！诺，这是赔偿！”事实上，她还是个富婆。——山间晚风";
			case 20:
				return "小喷菇：“我也是最近才知道僵尸的存在，和很多蘑菇一样，我只是把他们想象成童话和电影里的怪物。不过这次的经历已经让我大开眼界了。";
			case 21:
				return "寒冰小喷菇很崇拜寒冰射手，经常向他请教保持“冷酷”和“冰冷”的秘诀。但寒冰小喷菇不知道的是，寒冰射手根本没有让自己变得很“冷”。\n——海边拾贝";
			case 22:
				return "寒冰投手以前其实是个射手，只不过最近他发现相比起直接射击，下冰雹貌似更能对付门后面的那些家伙\n——远方来信";
			case 23:
				return "人们都说寒冰樱桃炸弹很高冷，但只有他自己知道，他只是被冻得说不了话。 \n——纸飞机";
			case 24:
				return "大蒜有着良好的杀毒效果，那大蒜哪来的毒？既然能让杀毒的中了毒，那这毒相比于僵尸毒又如何？好吧，能想出这些问题的人简直有毒！\n——山间晚风";
			case 26:
				return "火焰豌豆是社区里知名的派对达人，时常大喊：“哟哟！谁想要更热烈的气氛！”但其实她本性内向，只是想要博得他人关注。\n——星河旅人";
			case 27:
				return "“冰豌豆能使僵尸减速，火豌豆能造成伤害，那我同时发射不就好了”冰火豌豆这样想着，实际上，他只是让僵尸感冒的概率大幅上升罢了\n——远方来信";
			case 28:
				return "鬼火射手其实是在雪天被冻感冒的火焰豌豆，这个结论引发了火焰豌豆们的抗议。豌豆怎么会感冒，特别是火焰豌豆呢？\n——夜航船";
			case 29:
				return "玫瑰剑客是和睦小镇最知名的雇佣兵，但他本人不这么认为。“雇佣兵？那是嫉妒者的说法。”玫瑰剑客端着酒杯嗤之以鼻。“我在乎的是战斗的荣耀，金钱就是荣耀的象征，而谁又不热爱闪闪发光的荣耀呢？”\n——星河旅人";
			case 30:
				return "矮坚果并不被人在意，为此，它想以温和的方式提升自己的存在感：“嘿！看我，看我！”然而，当又一位僵尸从矮坚果身上踩过时，矮坚果放弃了这种想法，并决定下次见面时狠狠绊对方一脚。\n——林间小鹿";
			case 31:
				return "机枪石榴有很严重的掉牙病，但幸好他还有很严重的生牙病。\n——纸飞机";
			case 32:
				return "不安之树最喜欢的节日是圣诞节，因为那一天他就可以把身上那些吓人的眼珠子换成灯泡了——闪闪发亮还能切换不同的颜色！当然，就算是圣诞节，他仍然要担任着花园里的守卫这一职位，毕竟灯泡也能把僵尸晃得头晕眼花。";
			case 33:
				return "阳光菇讨厌阳光。恨到当它内部产生点阳光时，就尽可能快的吐出来。它就是不能忍受这个。对它来说，阳光令人厌恶。";
			case 34:
				return "“谁在那？”胆小菇低声说，声音细微难辨。“走开！我不想见任何人。除非……除非你是马戏团的人。”";
			case 35:
				return "“我准备好了！”窝瓜大吼道，“干吧！！算我一份！没人比我厉害！我就是你要的人！来啊！等啥啊？要的就是这个！”";
			case 36:
				return "“一些窝瓜总会在空中思考要不要砸下去。至于为什么它们能悬浮，相对权威的解释是它们已经傻到不知道怎么遵守万有引力定律了。\n——云端信使";
			case 37:
				return "当机枪射手宣布他要参军的时候，他的父母很为他担心，他们异口同声地对他说：“亲爱的，但这太危险了。”机枪射手拒绝让步，“生活本就危险，”他这样回答着，此时他的眼睛里，正闪烁着钢铁般的信念。";
			case 38:
				return "“请问您是如何变得这么强大的呢？”猫猫星机枪被这样问到。“很简单，你只需要每天看10分钟的书，晒10分钟的太阳就可以了。”而其他植物不知道的是，猫猫星机枪会用剩下的时间来看快乐星猫\n——北岸灯塔";
			case 39:
				return "全息樱桃炸弹是个典型的“窝里横”，通过炸翻其他的全息植物试图吓跑僵尸，毕竟但凡长点脑子的都会离这个杀害同类的家伙远一点。哦对了，僵尸没长脑子。\n——山间晚风";
			case 40:
				return "赛博竹子自称是资深的动漫宅，他甚至为了自己喜欢的名字“流星一条”创造出了新的招式——不过他好像不明白这个名字原本对应的什么招式。\n——纸飞机";
			case 41:
				return "“我是一个让植物栽种的花盆，但我也是一棵植物。是不是很意外？”";
			case 42:
				return "“轻伤不下火线”是受伤向日葵最喜欢的一句话，不过他受到的伤好像没法算作轻伤。\n——纸飞机";
			case 43:
				return "“我已经受不了了！”懒喵豆射手抱怨到，眼皮不住地颤动。“我才不想费力地把豌豆发射出去呢，除非……这能让我早点下班！”\n——星河旅人";
			case 44:
				return "三头机枪并不明白，自己的思考能力分明是别人的三倍，为什么还是被委任了战斗的工作。\n----在它没有意识到自己还拥有三挺机枪之前，恐怕永远都别想下火线了。\n——林间小鹿";
			case 45:
				return "大嘴花几乎可以去“恐怖小店”，来表演它的绝技了，不过他的经济人榨取了他太多的钱，所以他没去成。尽管如此，大嘴花没有怨言，只说了句这只是交易的一部分。";
			case 46:
				return "boom！蟑螂茄子癫狂地笑着。路障僵尸？铁桶僵尸？在他眼里都没有区别，他只想创造一个盛大的爆炸。\n——纸飞机";
			case 48:
				return "低调从来不是西瓜投手的风格，“太阳——赐予我——力量，我可是草地上最能打的人”，他说“我不是吹牛，瞅瞅那些统计数字，你就就明白了。”";
			case 49:
				return "大家都很好奇他为什么把自己搞成这个鬼样子。“我不道啊！她说紫色更有韵味。”至少，僵尸们见了他都走不动道。\n——山间晚风";
			case 50:
				return "橙梦露炮手十分遵守炮兵的安全守则，只要爆破点离自己太近，就会停止爆破，那僵尸过来了怎么办？不要小瞧炮兵的装甲，还有它身上的火药味。\n——山间晚风";
			case 51:
				return "暗影桃金娘是个手无缚鸡之力的弱女子，我们能指望她派上什么用场呢？好吧，至少她敢于反抗，用自己毫无威力的果实砸向僵尸，这倒显著地提起了其他植物的士气。\n——山间晚风";
			case 52:
				return "每个人都喜欢并敬重火炬树桩。他们喜欢他的诚实和坚贞的友谊，以及增强豌豆伤害的能力。但他也有自己的秘密：他不识字！";
			case 53:
				return "没有人能阻止霸气创创战车的前进，就连他自己也不能。他的下一步计划是找给他装上轮子的人算账。\n——星河旅人";
			case 54:
				return "执旗桃金娘终于发现了自己鼓舞植物的潜力，于是，她拿起旗子，为其他植物呐喊助威。不信你瞧，她眼里有光！——山间晚风";
			case 55:
				return "长枪龙葵从来没在扭蛋机上扭出来什么好东西，不过他乐此不疲。每次别人问到这件事，他就会回复：“我只是享受抽奖的乐趣。”\n——纸飞机";
			case 56:
				return "百变胆小菇在大学时曾是戏剧社的成员。“变装成其他植物的样子能让我在舞台上更加自信。”百变胆小菇分享着他的经验。“打僵尸的时候也不例外。”\n——星河旅人";
			case 57:
				return "“我一直很好奇，那些被我用魔法变没了的子弹都去了哪里，不过我不能想太多，因为一想就会头疼。”\n——纸飞机";
			case 58:
				return "起源樱桃其实很喜欢人多的地方，但是人太多就会耗尽他的“社交能量”了。\n——纸飞机";
			case 59:
				return "“樱桃肯定是一个一个地吃的啦”小樱桃如此说道，“两个两个地吃怎么想都很怪吧”但事实证明，现在没人吃樱桃，呃...也不爱吃破片手榴弹，他们更喜欢吃脑子\n——糖果工坊";
			case 60:
				return "寒冰菇皱着眉头，倒不是因为它不高兴或不满意，只是因为，它儿时因受创伤而遗留下了面瘫。";
			case 61:
				return "一朝被蛇咬，十年怕井绳。那么被杂草咬了呢？杂草很好奇这个，于是他开始咬僵尸。\n——纸飞机";
			case 62:
				return "如何高效排出体内过多的豌豆曾让豌豆窝瓜格外烦恼,但很明显现在的他学会了利用重力势能。\n——星河旅人";
			case 63:
				return "“你很幸运，我是和你一伙的，”毁灭菇说，“我能摧毁任何你所珍视的东西，小菜一碟。”";
			case 64:
				return "其实坑也是一株植物，毕竟“一个萝卜一个坑”\n——纸飞机";
			case 65:
				return "“避雷针其实是引雷的，所以不要躲在下面”电能土豆雷总是说，“不然你就会像我一样。”\n——白日梦想家";
			case 66:
				return "三线射手喜欢读书，下棋和在公园里呆坐。他也喜欢演出，特别是现代爵士乐。“我正在寻找我生命中的另一半，”他说。三线射手最爱的数字是5。";
			case 67:
				return "电能小喷菇";
			case 68:
				return "双线射手的两个头配合十分默契，放心大胆地将自己的盲区交给对方。那中间来的僵尸怎么办？没事，另一个头会出手的——他们总是这样想。\n——山间晚风";
			case 69:
				return "与尊崇“火力至上”的三头机枪不同，三线机枪射手更追求雨露均沾，当然，这是它们自己的说辞，实际上，是三个头意见不一久而久之长到了不同方向而已。\n——山间晚风";
			case 70:
				return "这是谁家冬天屯的生菜？很显然忘记了它们并不耐寒。冰冻生菜现在满心怨愤，决心要把经受过的百倍奉还给下一个没脑子敢接近他们的生物。\n——山间晚风";
			case 71:
				return "火炬毁灭";
			case 72:
				return "毁灭窝瓜是窝瓜一族中的长者，不过他一直很苦恼，因为他们家族的基因好像不是很好，“真是的，窝瓜一老被套路，呆瓜更是没用，最近还听到植物们说什么又有一个毁灭呆瓜了，真是丢我毁灭窝瓜的脸！”于是，毁灭呆瓜(划掉)毁灭窝瓜终于爆炸了";
			case 73:
				return "“滴度当”卡槽冷却器拿着扳手拧松了卡槽的螺丝，作为临时工的他很喜欢这份工作，但是质检员可能要头疼了\n——春日来客";
			case 74:
				return "植物们觉得与反向机枪对视实在是太尴尬了，但是只有反向机枪自己才知道，他只是在试图治疗自己昨晚睡落枕的脖子\n——北岸灯塔";
			case 75:
				return "全息机枪射手常说“回头是岸”，于是他调转枪口对准了正面来犯的僵尸。作为全息豌豆植物，他也深知背后来敌的危险性，所以他也不介意当一次“回头客”。\n——山间晚风";
			case 76:
				return "这是来自天山的猎手，风雪赋予它们力量，但凡被它们的子弹击中，定要被寒霜侵袭上一阵。它们对自己实战能力的评价也很中肯，至少它们能保证被自己击杀的猎物没一个是“热心肠”。\n——山间晚风";
			case 77:
				return "她很擅长给僵尸带来初恋般的感觉，没错，就是触电的感觉。说不定僵尸心碎而死了。\n——晨雾行者";
			case 78:
				return "据说树坚果在面对尸潮，在必输的战场上执意留下来，成为了“钉子户”。大多数僵尸都对这个“钉子户”无感，直到有一天矿工僵尸挖到了他的根须。\n——山间晚风";
			case 79:
				return "大家都喜欢和全息牵牛花聊天，因为他的声音很有穿透力。不过僵尸不会说话，那全息牵牛花就只能让他们掏心掏肺了。\n——山间晚风";
			case 80:
				return "据说他曾经捡到了一本死亡笔记，高兴得嘴都笑歪了，美中不足的是，他不识字，只知道大致的几个字，尤其是对自己的名字印象最深刻。\n——山间晚风";
			case 81:
				return "飓风甘蓝是植物界公认的美丽动人。尤其是面对僵尸的时候，不论是“动人”还是“冻人”，它们都实现了具象化。\n——山间晚风";
			case 82:
				return "“拥有着真龙之色，还有着真龙之首，怎么就不是龙了？”可爱柠檬龙们如是解释，然而大家还是把它们视作可爱的吉祥物，但僵尸并不这么认为，当然不是因为酸不仅能腐蚀防具，还能侵蚀身体，而是因为它们没有欣赏可爱的脑子\n——山间晚风";
			case 83:
				return "“我今后一定要参军报国，”模仿小草说，声音清脆洪亮，“虽然我们只有勇气、勇气和勺子，但我相信，保家卫国的热血能构筑一个更美好的未来。”\n——星河旅人";
			case 84:
				return "非常好植物，使我坚果旋转。";
			case 85:
				return "鉴于机枪石榴优秀的火力，他被升职成了机枪机枪石榴。作为机枪中的机枪，僵尸顶着火线攻上来时，他总是会喊——“牙没咯！”\n——山间晚风";
			case 86:
				return "珊瑚蝾螈不善于言谈，但却不想被别人忽略，因此不停地冒泡，然而每次他一冒泡，大家都沉默了。\n——山间晚风";
			case 87:
				return "“我以前那份没前途的工作，是为一个面包房生产酵母孢，”大喷菇说。“然后小喷菇，上帝保佑它，告诉了我这个喷杀僵尸的机会。现在我真觉得自己完全不同了。”";
			case 88:
				return "寒冰大喷菇总能减速成片的僵尸，这让寒冰小喷菇非常羡慕，当问起寒冰大喷菇的诀窍时，他只是耸耸肩：“寒潮不都是大范围降温吗？”";
			case 89:
				return "在大喷菇家族中，最数电能大喷菇最暴躁、雷点最多，如果你不怕死踏进了电能大喷菇的雷点，那么他不介意向你展示一下他的雷点到底有多少。\n——山间晚风";
			case 90:
				return "“人们都说我和其他吸血鬼一样惧怕阳光，这是谣言。”吸血鬼向日葵晒着日光浴，“其他吸血鬼不知道，阳光才是最鲜美的血液呢。”\n——星河旅人";
			case 91:
				return "“你相信光吗？”阳光豆对着每一个靠近他的僵尸问，其实不管僵尸信不信，其他植物接下来的攻击都会把他打出光来。\n——山间晚风";
			case 92:
				return "这是一个疯狂的夜晚，禁忌的科学技术，让双子向日葵来到了这个世界。电闪雷鸣，狂风怒吼，都在表示着这个世界对他的拒绝。但是一切都无济于事，双子向日葵他却仍然活着！";
			case 93:
				return "别看棱镜果看上去老实，如果你敲一敲他的脑袋，他就会暴起：“我要代表太阳消灭你！”然后向前射出一道高能射线。不过，他貌似只会向前射击，所以战斗时，你只需把他摆到合适的位置——然后疯狂地敲击他的脑壳！\n——山间晚风";
			case 94:
				return "“这是待会儿会用到的妙妙武器。”随机礼盒射手指了指头上的随机礼盒，不过随机礼盒射手没头脑，记不住这里面都是什么武器，总让他身边的植物不高兴。\n——山间晚风";
			case 95:
				return "人们想知道，坚果墙和高坚果是否在竞争。高坚果以男中音的声调大声笑了。“我们之间怎么会存在竞争关系？我们是哥们儿。你知道坚果墙为我做了什么吗……”高坚果的声音越来越小，他狡黠地笑着。";
			case 96:
				return "有人说空心高坚果缺心眼，但了解他的人都知道他只是情绪稳定罢了。“宰相肚里能撑船，他肚里能过僵尸！”对了，撑杆留下。\n——山间晚风";
			case 97:
				return "大家所提倡的新时代坚果——绿色、健康、特别能吃苦。草本高坚果距离这个标准只差一个“苦”。不过面对这个高坚果的时候，“苦”貌似对于僵尸来讲已经淋漓尽致了。\n——山间晚风";
			case 98:
				return "高坚果一族在抵御僵尸时总有着钢铁般的意志，这是他们能够抵御僵尸的关键。那么，现在他们连钢铁都有意志了，希望僵尸的意志里也掺点钢铁。\n——山间晚风";
			case 99:
				return "大丽菊仪态端庄，优雅大气，你说她为什么会上战场？大抵是因为她自制的防狼喷雾产生了杀伤性。\n——山间晚风";
			case 100:
				return "爆炸杨桃脾气非常“爆”，并不是因为他会爆，而是他在试图找把他的营养液换成硝化甘油的人报仇。\n——山间晚风";
			case 101:
				return "没有人清楚他究竟是什么植物，也没人清楚这家伙从何而来的。不过，有了他的加入，至少在对抗僵尸这一块，有手就行。\n——山间晚风";
			case 103:
				return "雪人坚果期待僵尸会把他当成雪人无视掉，但是没脑子的僵尸们才不会这么做。";
			case 102:
				return "只要吃下这一口，他就能完成人生的蜕变——为什么一定要吃啊？他就那么贪吃吗？\n——晨雾行者";
			case 104:
				return "炫彩寒冰菇为何总带着他两个弟弟出场？每当有人这么问他，炫彩寒冰菇总会扯一大堆兄弟情义相关的理由。实际上，他只是患有严重的散光。";
			case 105:
				return "大家都说冬青投手不大好相处，但冬青投手才没时间管这些呢，这个星期他还有十四场相亲要参加\n——海边拾贝";
			case 106:
				return "严格来说，螺旋珊瑚并不是植物，但考虑到花园里的其他成员，螺旋珊瑚觉得自己还算正常的那一批。\n——海边拾贝";
			case 107:
				return "太极、四两拨千斤、又或者是斗转星移？当其他植物还在用武林秘籍来猜测全息金鱼草的能力的时候，她已经获得了爆炸学博士学位。";
			case 108:
				return "集百家之短，成一技之长！这是豌豆迫击炮的座右铭，现在他只要不把自己的头发射出去就行了。\n——晨雾行者";
			case 109:
				return "苹果迫击炮每天花十二个小时学习《炮兵射击学》、《炮兵群营战术》和《线膛炮分队射击指挥》。\n——海边拾贝";
			case 110:
				return "槲寄生是一位可爱的雪女巫，但是很明显僵尸不喜欢玩雪。\n——晨雾行者";
			case 111:
				return "双向大喷菇是大喷菇和忧郁菇的大哥，因为他通透、有远见，还能记住他们三个的生日，而且从来不会记错。\n——海边拾贝";
			case 112:
				return "作为一个卷心菜脑袋，他无法理解为什么二爷没有脑子也能做数独，所以他捡起来二爷的眼睛试图变得更聪明，不过他貌似不怎么适应这么高的度数\n——春日来客";
			case 113:
				return "“咕咕嘎嘎，咕咕嘎嘎！”原始机枪射手这么说。";
			case 114:
				return "与外表恰恰相反，月夜阳光菇实际上相当友善和团结，至少它周围的月夜植物都这么认为。\n——青石小径";
			case 115:
				return "月夜黑猫为什么喜欢在黑夜出没还戴着帽子？对于这个问题，月夜黑猫生气地回答道：“没看到太阳把我晒得够黑了吗？”\n—橘子汽水";
			case 116:
				return "最好别细想它为什么既能产生阳光又能让月夜植物生长。\n——青石小径";
			case 117:
				return "kkkkkkkkkkkkkkkkkkkkkkkkkkkkkkmj~";
			case 118:
				return "向日葵女王是向日葵界的明星，因为很多向日葵都错把她当成了太阳。后来她确实成为了植物界的太阳。\n——秋日私语";
			case 119:
				return "看来熬夜会让月光射手的感冒变得更加严重。\n——海边拾贝";
			case 120:
				return "“口径即是力量，当量就是正义！”这就是超级机枪射手一直在贯彻的信条，这位在七六年那场僵尸战争幸存的老兵总是有种火力不足恐惧症。\n——海边拾贝";
			case 121:
				return "“喵？”左边的猫猫说到，“喵喵！”右边的猫猫说到。看来中间的猫猫还需要很长时间去教会这两个小家伙说话！\n——秋日私语";
			case 122:
				return "魅惑菇声称：“僵尸们是我们的朋友，他们被严重误解了，僵尸们在我们的生态环境里扮演着重要角色。我们可以也应当更努力地让他们学会用我们的方式来思考。”";
			case 123:
				return "戴夫用精灵球绑架的魅惑僵尸，硬是被戴夫说成是稀有精灵。—橘子汽水";
			case 124:
				return "你知道那些被你滚出去的坚果保龄球都去了哪里吗？部分中的他们没有停下，不受控制地滚入地狱之中，出来变成如今恐怖的地狱坚果……话说他们的眼珠子去哪了，不安之树能来解释一下吗？\n—橘子汽水";
			case 125:
				return "南瓜头最近都没收到，关于他表哥刃菲尔德的消息。很明显，刃菲尔德是个大明星，是一种……叫什么运动来着……的体育明星？佩格跳跳球大师？南瓜头反正搞不懂是什么运动，他只想做好他自己的工作。";
			case 126:
				return "破损南瓜壳曾经也是一个健康的南瓜壳。虽然抵抗僵尸和保护其他植物让他受了伤，但这也让他在万圣节比普通的南瓜壳更受欢迎！\n——秋日私语";
			case 127:
				return "勇者菇是胆小菇家族的骄傲，它克服了对僵尸的恐惧。当然这和它的腿上的关节炎绝对没有任何关系。\n——青石小径";
			case 128:
				return "1976年的那场僵尸战争，使它遭受了严重的创伤。它变得呆滞，变得迟钝，总是把事情搞得一团糟……但它尽力打击僵尸的心一直炽热。\n——冬日暖阳";
			case 129:
				return "“想飞上天和太阳肩并肩……”向日葵总是这么想，尽管她清楚，太阳离我们1.5亿千米远。\n——极光观测员";
			case 130:
				return "俗话说，长的越粉，打架越狠。天使猫猫果并不这么认为，它坚称它只是个平平无奇的御宅族。\n——青石小径";
			case 131:
				return "“像你这样弱不禁风，连一场感冒都抵挡不了！”受到这样的嘲讽以后，为了证明自己，寒冰之花就把自己关在了冰箱里面。希望他不会为这个决定感到后悔。\n——冬日暖阳";
			case 132:
				return "潘多拉的盒子里充满了灾厄，但潘多拉之芽里充满了子弹。\n——冬日暖阳";
			case 133:
				return "叶子保护伞：“砰！你喜欢这样不，我还可以做给你瞧。砰！哇！我快速向上张开我的叶子，来保护我的邻居。耶！就是这样。没错，就是这样，相信我。";
			case 134:
				return "斯巴达克斯孢对历史上的斯巴达三百勇士有着近乎狂热的崇敬，为了向他们看齐，他拿起了矛和盾，像他们那样战斗。\n——极光观测员";
			case 135:
				return "你知道他们常说什么……“三个臭皮匠，顶个诸葛亮。”这个跨代强手可谓是面面俱到。\n—橘子汽水";
			case 136:
				return "“一天一个苹果，医生远离我”；可如果医生就是苹果呢？\n——冬日暖阳";
			case 137:
				return "如今，变装成吸血鬼是草坪上化装舞会的最新潮流，得知吸血向日葵化妆成了西方的向日葵，他便选择了成为东方的吸血鬼……这是哪个东方？\n——月下独酌";
			case 138:
				return "恶魔高坚果战无不胜，直到它迎来它命中注定的死亡——不知谁在它前面种了个坚果。\n——青石小径";
			case 139:
				return "大嘴花吞下去的僵尸都到哪里去了？现在你也许知道了。\n——青石小径";
			case 140:
				return "机枪石榴壳是个典型的话痨，以至于在和很多植物相处时，对方都感到很不耐烦——毕竟谁也不想被石榴籽吐一脸。\n——冬日暖阳";
			case 141:
				return "金钱樱桃炸弹天生两对“势利眼”，两兄弟时常因为分配财产而打得不可开交，直到有人将金币丢到草坪上，他们才懂得一致对外。\n—橘子汽水";
			case 142:
				return "过度充盈的月光让月夜大喷菇渴望宣泄自己的火力，如果此时再增加月光会发生什么呢？没有僵尸希望知道这个答案。\n——青石小径";
			case 143:
				return "为了自己打喷嚏不影响其他植物，月夜大喷菇用两个热水袋防止毒雾喷到其他植物上，直到她发现热水袋里的毒雾能让自己的喷嚏有更大的威力时…\n—橘子汽水";
			case 144:
				return "据说是在远古时期的月夜，一颗流星砸在了原始豌豆射手头上，才诞生了黑石射手…“你可千万别说我是因为不小心掉入未干的水泥地才变成这样的啊！”黑石射手害怕地说。\n—橘子汽水";
			case 145:
				return "如果有硬币砸在你的头顶，请不要惊讶，那是飞天金盏花路过了这里。\n——青石小径";
			case 147:
				return "别问它是从哪里掏出钱的，收下这些硬币，你就是共犯了！\n——青石小径";
			case 148:
				return "没有植物愿意和恶霸西瓜打雪仗，因为它不仅往雪球里裹石头，还往西瓜里裹刺。\n——青石小径";
			case 149:
				return "月夜阳光保护伞享受着月光的照射。“月光在照耀我！愿你们也能共享这份月光。哦什么？月光其实是阳光？这份阳光给你了，不用谢我。”\n——纸飞机";
			case 150:
				return "破烂叶子保护伞的保护总是无一差评，和隔壁卖降落伞的奸商同居榜首。\n——青石小径";
			case 151:
				return "投掷精灵球时不小心抓到的普通僵尸，“放生”他还可以获得阳光哦！\n—橘子汽水";
			case 152:
				return "巨人僵尸曾透露自己是吃了一种神奇的蘑菇才变得如此强大，事实证明他并没有开玩笑。\n——青石小径";
			case 153:
				return "它只是看上去是个萝卜伞，当它张开伞叶的时候，你就会看见藏在伞叶下无穷无尽的子弹。\n——青石小径";
			case 154:
				return "";
			case 155:
				return "";
			case 156:
				return "";
			case 157:
				return "";
			case 158:
				return "";
			case 159:
				return "";
			case 160:
				return "";
			case 161:
				return "";
			case 162:
				return "";
			case 163:
				return "";
			}
		}
		// Missing ids produce an empty story rather than an error.
		return "";
	}

	/// <summary>
	/// Shows a hover preview for cardState 0 or 1, and outside the two almanac scenes only while
	/// First.gameState is 0. It instantiates the card's prefab under "Almanac_PlantCard" and tags
	/// it "guanshang" so the next hover can find and replace it. It then fills the name and
	/// description texts; stats and story are filled only in the almanac scenes.
	/// </summary>
	private void OnMouseEnter()
	{
		// Picker cards at or above this height are ignored; pingban in "SampleScene" raises the
		// limit from 3.17 to 3.814, the same pair Update uses to blank the cost label.
		float hiddenY = 3.17f;
		if (data3.pingban && SceneManager.GetActiveScene().name == "SampleScene")
		{
			hiddenY = 3.814f;
		}
		if (base.transform.position.y >= hiddenY && (cardState == 0 || cardState == 5))
		{
			return;
		}
		// A battle in progress blocks the preview, but the almanac scenes allow it whatever
		// gameState holds.
		if (First.gameState != 0 && SceneManager.GetActiveScene().name != "植物图鉴" && SceneManager.GetActiveScene().name != "僵尸图鉴")
		{
			return;
		}
		if (cardState == 0 || cardState == 1)
		{
			// Reads save.json again rather than using data3; File.ReadAllText throws if the file
			// is absent, so the save must exist.
			GameStart.GameData gameData = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
			// In pingban "SampleScene", cards below y -3 get no preview; OnMouseDown uses the same
			// cut-off to refuse picking.
			if (base.transform.position.y < -3f && gameData.pingban && SceneManager.GetActiveScene().name == "SampleScene")
			{
				return;
			}
			// Only one preview exists at a time, found by its tag.
			GameObject oldPreview = GameObject.FindGameObjectWithTag("guanshang");
			if (oldPreview != null)
			{
				// Hovering the same plant again keeps the existing preview. In "僵尸图鉴" the scene
				// test fails first, so the preview is rebuilt on every entry and the Planting
				// lookup is never reached.
				if (SceneManager.GetActiveScene().name != "僵尸图鉴" && oldPreview.GetComponent<Planting>().ID == base.GetComponent<Cardproperties>().plantId)
				{
					return;
				}
				UnityEngine.Object.Destroy(oldPreview);
			}
			// Each scene resolves the prefab through its own camera component, matching the fields
			// Start sets for that scene.
			if (SceneManager.GetActiveScene().name == "SampleScene")
			{
				plant = main.IDTakePlant(pro.plantId);
			}
			if (SceneManager.GetActiveScene().name == "植物图鉴")
			{
				plant = main2.IDTakePlant(pro.plantId);
			}
			if (SceneManager.GetActiveScene().name == "僵尸图鉴")
			{
				plant = main2.IDTakePlant(pro.plantId);
			}
			GameObject preview = UnityEngine.Object.Instantiate(plant);
			preview.transform.SetParent(GameObject.Find("Almanac_PlantCard").transform);
			preview.tag = "guanshang";
			preview.transform.localPosition = new Vector3(-0.11f, 1.64f, 0f);
			// Zombie previews get their own setup and sit lower, at local y 1.04 instead of 1.64.
			if (SceneManager.GetActiveScene().name == "僵尸图鉴")
			{
				Zombie.setDaijiZombieAm(preview.GetComponent<Zombie>());
				preview.transform.localPosition = new Vector3(0f, 1.04f, 0f);
			}
			gezi.setAm(preview, preview.GetComponent<Planting>());
			// Texts are found by object name; a missing "aaaaa" or "bbbbb" is skipped by the null
			// checks.
			TextMeshProUGUI textMeshProUGUI = GameObject.Find("aaaaa")?.GetComponent<TextMeshProUGUI>();
			if (textMeshProUGUI != null)
			{
				textMeshProUGUI.text = namea;
				if (!findThis)
				{
					textMeshProUGUI.text = namea;
				}
				// Rebuilds the text mesh immediately instead of waiting for TextMeshPro's own
				// update.
				textMeshProUGUI.ForceMeshUpdate();
			}
			textMeshProUGUI = GameObject.Find("bbbbb")?.GetComponent<TextMeshProUGUI>();
			if (textMeshProUGUI != null)
			{
				textMeshProUGUI.text = jieshao;
				// Id 146 shows a generated description that ends with the current First.maoliang
				// value instead of jieshao.
				if (pro.plantId == 146)
				{
					textMeshProUGUI.text = "发射豌豆攻击僵尸，豌豆的伤害取决于你喂了几包猫粮~~\n当前豌豆伤害：" + First.maoliang;
				}
				// Unfound plants in "植物图鉴" show the placeholder instead of any description,
				// including the id 146 text.
				if (!findThis && SceneManager.GetActiveScene().name == "植物图鉴")
				{
					textMeshProUGUI.text = "（暂未获得）";
				}
				textMeshProUGUI.ForceMeshUpdate();
			}
			// Only the almanac scenes go on to show stats and story.
			if (!(SceneManager.GetActiveScene().name == "植物图鉴") && !(SceneManager.GetActiveScene().name == "僵尸图鉴"))
			{
				return;
			}
			// These two lookups have no null check, so "ccccc" and "ddddd" must exist in both
			// almanac scenes.
			textMeshProUGUI = GameObject.Find("ccccc")?.GetComponent<TextMeshProUGUI>();
			textMeshProUGUI.text = idTakeShuzhi(pro.plantId);
			// Stats are hidden for unfound plants, but the story below is still shown.
			if (!findThis && SceneManager.GetActiveScene().name == "植物图鉴")
			{
				textMeshProUGUI.text = "";
			}
			textMeshProUGUI.ForceMeshUpdate();
			textMeshProUGUI = GameObject.Find("ddddd")?.GetComponent<TextMeshProUGUI>();
			textMeshProUGUI.text = idTakeStory(pro.plantId);
			textMeshProUGUI.ForceMeshUpdate();
		}
	}

	/// <summary>
	/// Runs after a card is sent back. The card holds cardState 9 for 0.13 seconds, during which
	/// OnMouseDown and OnMouseEnter (which accept only 0 or 1) and Update's picker-state branches
	/// all skip it. It then becomes an ordinary picker card, slightly before its own 0.2-second
	/// return slide ends.
	/// </summary>
	private IEnumerator StartCardState()
	{
		yield return new WaitForSeconds(0.13f);
		cardState = 0;
	}

	/// <summary>
	/// Moves this card from its picker slot into the next tray slot. First it clones itself as a
	/// cardState 5 copy in the picker slot, greyed at alpha 0.7 and sorted 250 lower, so the slot
	/// still shows the card. Example: with First.nowGezi at 3 the card goes to "选卡格 (3)", xuankage2
	/// becomes 3 and nowGezi becomes 4. The tray limit is checked by the caller, not here.
	/// </summary>
	public void shangkacao()
	{
		copyCard = UnityEngine.Object.Instantiate(base.gameObject, base.transform.position, base.transform.rotation);
		// Start on the clone runs later, with cardState already 5, so it skips the isMogu
		// surcharge; it parses xuankage from the picker slot the clone is parented to next.
		copyCard.GetComponent<CardClick>().cardState = 5;
		GameObject pickerSlot = GameObject.Find(xuankage.ToString());
		// Keeping world position leaves the copy exactly where the original stands.
		copyCard.transform.SetParent(pickerSlot.transform, worldPositionStays: true);
		copyCard.transform.localScale = base.transform.localScale;
		Transform copyOverlay = copyCard.transform.Find("CoolDown");
		Transform copyMask = copyOverlay.GetChild(0);
		Transform copyBar = copyOverlay.GetChild(1);
		SpriteRenderer copyMaskRenderer = copyMask.GetComponent<SpriteRenderer>();
		SpriteRenderer copyBarRenderer = copyBar.GetComponent<SpriteRenderer>();
		// Mask and bar both take the mask's colour at alpha 0.7.
		Color copyColor = copyMaskRenderer.color;
		copyColor.a = 0.7f;
		copyMaskRenderer.color = copyColor;
		copyBarRenderer.color = copyColor;
		// A relative shift: every sprite under the copy drops 250 orders, so the original draws
		// above it as it slides away.
		SetLayerRecursively(copyCard.transform, -250);
		// The tray index must be read before First.nowGezi is incremented at the end of this
		// method.
		xuankage2 = First.nowGezi;
		cardState = 1;
		GameObject traySlot = GameObject.Find("选卡格 (" + First.nowGezi + ")");
		Transform overlay = base.transform.Find("CoolDown");
		Transform mask = overlay.GetChild(0);
		Transform bar = overlay.GetChild(1);
		SpriteRenderer maskRenderer = mask.GetComponent<SpriteRenderer>();
		SpriteRenderer barRenderer = bar.GetComponent<SpriteRenderer>();
		// The original's overlay is cleared so it looks ready in the tray.
		Color color = maskRenderer.color;
		color.a = 0f;
		maskRenderer.color = color;
		barRenderer.color = color;
		// Reparenting with world position kept and then tweening local position to zero produces a
		// 0.2-second slide from the picker into the tray slot.
		base.gameObject.transform.SetParent(traySlot.transform, worldPositionStays: true);
		_moveTween = base.gameObject.transform.DOLocalMove(Vector3.zero, 0.2f).SetEase(Ease.OutQuad);
		First.nowGezi++;
	}

	/// <summary>
	/// Handles clicks in both phases. With First.gameState 0, clicking a picker card adds it to the
	/// tray and clicking a tray card returns it. In other states except 1, a click starts carrying
	/// the card's plant or cancels a carry already in progress. Clicks are ignored in the almanac
	/// scenes, on copies, in gameState 1, and while a shovel or glove is held outside gameState 0.
	/// </summary>
	private void OnMouseDown()
	{
		if ((SceneManager.GetActiveScene().name == "植物图鉴" || SceneManager.GetActiveScene().name == "僵尸图鉴") || (ShovelBank.chanziNaqi && First.gameState != 0) || cardState == 5 || First.gameState == 1 || (First.shoutaoNaqi && First.gameState != 0))
		{
			return;
		}
		if (First.gameState == 0)
		{
			// Picking cards drops any shovel or glove selection.
			ShovelBank.chanziNaqi = false;
			ShovelBank.shoutaoNaqi = false;
			// A card that is still sliding cannot be clicked again.
			if (_moveTween != null && _moveTween.IsActive() && _moveTween.IsPlaying())
			{
				return;
			}
			if (cardState == 0)
			{
				// At most ten tray slots; First.nowGezi counts the cards in the tray.
				if (First.nowGezi >= 10)
				{
					return;
				}
				// Level 300 with gaonan.cardListNumber set lowers the limit to 8 by default, 7 for
				// value 2 and 6 for value 3. Example: with value 3 and six cards already in the
				// tray, a seventh is refused.
				if (gaonananniu.gaonan.cardListNumber != 0 && First.guanqiaxuhao == 300)
				{
					int maxCards = 8;
					if (gaonananniu.gaonan.cardListNumber == 2)
					{
						maxCards = 7;
					}
					if (gaonananniu.gaonan.cardListNumber == 3)
					{
						maxCards = 6;
					}
					if (First.nowGezi >= maxCards)
					{
						return;
					}
				}
				GameStart.GameData gameData = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json")));
				// Picker cards at or above greyY are shown grey by Update and cannot be picked;
				// pingban in "SampleScene" moves it from 2.7 to 3.514.
				float greyY = 2.7f;
				if (gameData.pingban && SceneManager.GetActiveScene().name == "SampleScene")
				{
					greyY = 3.514f;
				}
				if (base.transform.position.y >= greyY)
				{
					return;
				}
				if (base.transform.position.y < -3f && gameData.pingban && SceneManager.GetActiveScene().name == "SampleScene")
				{
					return;
				}
				// These refusals match the grey conditions in Update, so a card shown grey is also
				// refused here.
				if (gaonananniu.gaonan.DONTLY != 0 && First.guanqiaxuhao == 300 && (pro.plantId == 32 || pro.plantId == 46))
				{
					return;
				}
				if (First.ifa && pro.plantId == 56)
				{
					return;
				}
				// The same id list appears twice in Update; all three must change together.
				if (First.jianbukecui && (pro.plantId == 1 || pro.plantId == 11 || pro.plantId == 16 || pro.plantId == 19 || pro.plantId == 33 || pro.plantId == 42 || pro.plantId == 54 || pro.plantId == 55 || pro.plantId == 90 || pro.plantId == 91 || pro.plantId == 92 || pro.plantId == 64 || pro.plantId == 114 || pro.plantId == 116 || pro.plantId == 118 || pro.plantId == 129 || pro.plantId == 135 || pro.plantId == 149 || pro.plantId == 151))
				{
					return;
				}
				base.gameObject.GetComponent<AudioSource>().Play();
				shangkacao();
			}
			else
			{
				// Cards in state 9 are ignored until the coroutine resets them.
				if (cardState != 1)
				{
					return;
				}
				base.gameObject.GetComponent<AudioSource>().Play();
				// Closes the gap: each tray card in a higher slot moves down one. Example: with
				// slots 0 to 4 filled, removing slot 2 moves the cards at 3 and 4 to 2 and 3.
				// Copies are skipped because their cardState is 5.
				GameObject[] cards = GameObject.FindGameObjectsWithTag("Card");
				foreach (GameObject card in cards)
				{
					CardClick cardClick = card.GetComponent<CardClick>();
					if (cardClick.cardState == 1 && cardClick.xuankage2 > xuankage2)
					{
						cardClick.xuankage2--;
						GameObject traySlot = GameObject.Find("选卡格 (" + cardClick.xuankage2 + ")");
						card.transform.SetParent(traySlot.transform, worldPositionStays: true);
						_moveTween = card.transform.DOLocalMove(Vector3.zero, 0.13f).SetEase(Ease.OutQuad);
					}
				}
				// State 9 blocks clicks and hovers until StartCardState sets 0 after 0.13 seconds.
				cardState = 9;
				StartCoroutine(StartCardState());
				GameObject pickerSlot = GameObject.Find(xuankage.ToString());
				base.gameObject.transform.SetParent(pickerSlot.transform, worldPositionStays: true);
				// On completion, DOKill stops any tween still attached to this transform.
				_moveTween = base.gameObject.transform.DOLocalMove(Vector3.zero, 0.2f).SetEase(Ease.OutQuad).OnComplete(delegate
				{
					base.transform.DOKill();
				});
				First.nowGezi--;
				// The copy disappears 0.2771 seconds later, after the 0.2-second slide back has
				// ended.
				UnityEngine.Object.Destroy(copyCard, 0.2771f);
			}
		}
		else
		{
			// While a plant is carried, a click on any card cancels the carry instead of picking
			// the new card: thisClick is cleared on all cards and the objects tagged "Plating" and
			// "PlatingCard" are destroyed. Update runs the same steps on a right-click.
			if (isPlanting)
			{
				GameObject[] cards = GameObject.FindGameObjectsWithTag("Card");
				foreach (GameObject card in cards)
				{
					card.GetComponent<CardClick>().thisClick = false;
				}
				isPlanting = false;
				UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("PlatingCard"));
				UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Plating"));
				return;
			}
			AudioClip clip = Resources.Load<AudioClip>("音频/关卡中拿起卡片");
			AudioSource audioSource = base.gameObject.GetComponent<AudioSource>();
			// Too little sun and a running cooldown both play the same refusal clip and change
			// nothing else.
			if (main.Sun < pro.cost)
			{
				clip = Resources.Load<AudioClip>("音频/阳光不足");
				audioSource.clip = clip;
				audioSource.Play();
				return;
			}
			if (pro.nowcoolDown > 0f)
			{
				clip = Resources.Load<AudioClip>("音频/阳光不足");
				audioSource.clip = clip;
				audioSource.Play();
				return;
			}
			audioSource.clip = clip;
			audioSource.Play();
			// The overlay goes grey at 0.7 while carried; thisClick stops Update from clearing it.
			Transform overlay = base.gameObject.transform.Find("CoolDown");
			Transform mask = overlay.GetChild(0);
			Transform bar = overlay.GetChild(1);
			SpriteRenderer maskRenderer = mask.GetComponent<SpriteRenderer>();
			SpriteRenderer barRenderer = bar.GetComponent<SpriteRenderer>();
			Color color = maskRenderer.color;
			color.a = 0.7f;
			maskRenderer.color = color;
			barRenderer.color = color;
			plant = main.IDTakePlant(pro.plantId);
			isPlanting = true;
			thisClick = true;
			// The carried copy of the plant is drawn at order 1003 and stripped of its
			// BoxCollider.
			GameObject plating = UnityEngine.Object.Instantiate(plant);
			plating.GetComponent<PlantMaterial>().SetSortingOrder(1003);
			BoxCollider boxCollider = plating.GetComponent<BoxCollider>();
			if (boxCollider != null)
			{
				UnityEngine.Object.Destroy(boxCollider);
			}
			plating.tag = "Plating";
			Planting platingPlanting = plating.GetComponent<Planting>();
			cp = base.GetComponent<Cardproperties>();
			platingPlanting.xifenID = cp.xifenID;
			// The two sprites of a nanguake plant go above the 1003 base, with spr1 over spr2.
			if (platingPlanting.nanguake)
			{
				platingPlanting.spr1.sortingOrder = 1005;
				platingPlanting.spr2.sortingOrder = 1004;
			}
			// Hides only the first direct child named "Circle"; deeper children are not searched.
			for (int j = 0; j < plating.transform.childCount; j++)
			{
				Transform child = plating.transform.GetChild(j);
				if (child.name == "Circle")
				{
					SpriteRenderer circleRenderer = child.GetComponent<SpriteRenderer>();
					Color circleColor = circleRenderer.color;
					circleColor.a = 0f;
					circleRenderer.color = circleColor;
					break;
				}
			}
			// Runs after the orders above were set, so every sprite below the root rises a further
			// 200; the root's own renderer is not touched by this loop.
			foreach (Transform item in plating.transform)
			{
				SetLayerRecursively(item, 200);
			}
			// A temporary card vanishes once picked up; linshiC tells whether the current carry
			// came from one.
			linshiC = false;
			if (isLinshi)
			{
				linshiC = true;
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
	}

	/// <summary>
	/// Adds number to the sortingOrder of every SpriteRenderer on child and all its descendants,
	/// depth first. The change is relative: two calls with 200 shift orders by 400, and a negative
	/// number lowers them.
	/// </summary>
	private void SetLayerRecursively(Transform child, int number)
	{
		SpriteRenderer spriteRenderer = child.GetComponent<SpriteRenderer>();
		if (spriteRenderer != null)
		{
			spriteRenderer.sortingOrder += number;
		}
		if (child.childCount <= 0)
		{
			return;
		}
		foreach (Transform item in child)
		{
			SetLayerRecursively(item, number);
		}
	}

	/// <summary>
	/// Caches components and save data, places and sorts temporary cards, applies the isMogu
	/// surcharge and writes the cost label. OnMouseDown, OnMouseEnter and Update depend on pro,
	/// data3 and main or main2 being set here.
	/// </summary>
	private void Start()
	{
		pro = base.gameObject.GetComponent<Cardproperties>();
		// Id 141's label shows coinYingtao from the save instead of a cost; Update locks its
		// cooldown while that label reads "0".
		if (pro.plantId == 141)
		{
			var coinYingtao = JsonUtility.FromJson<GameStart.GameData>(File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json"))).coinYingtao;
			TMP_Text coinText = base.transform.GetChild(2).gameObject.GetComponent<TMP_Text>();
			coinText.text = coinYingtao.ToString();
			Debug.Log(coinText.text);
			// Like Update, this skips the forced mesh rebuild for picker cards and copies.
			if (cardState != 0 && cardState != 5)
			{
				coinText.ForceMeshUpdate();
			}
		}
		if (isLinshi)
		{
			base.transform.localScale = new Vector3(1f, 1f, 1f);
			// Example: a random linShiY of 0.5 puts the card at y 11.5, and Update then drops it
			// to about 0.5.
			if (linshiID == 0)
			{
				linshiSpeed = UnityEngine.Random.Range(0.007f, 0.02f);
				linShiX = UnityEngine.Random.Range(-4.1f, 8.2f);
				linShiY = UnityEngine.Random.Range(-4.3f, 2.22f);
				base.transform.position = new Vector3(linShiX, linShiY + 11f, 0f);
			}
			// The counter is static and First.Start resets it, so orders keep rising for the whole battle.
			linShiTC++;
			// Each temporary card draws over earlier ones because the static counter only grows;
			// isPlantIns cards use the lower 7000 base.
			SortingGroup sortingGroup = base.gameObject.AddComponent<SortingGroup>();
			sortingGroup.sortingOrder = 9000 + linShiTC;
			if (isPlantIns)
			{
				sortingGroup.sortingOrder = 7000 + linShiTC;
			}
		}
		string json = File.ReadAllText(Path.Combine(Application.persistentDataPath, "save.json"));
		data3 = JsonUtility.FromJson<GameStart.GameData>(json);
		if (First.ZUOBIZHE)
		{
			GameObject zuobiMark = UnityEngine.Object.Instantiate(zuobi);
			zuobiMark.transform.SetParent(base.transform);
			zuobiMark.transform.localPosition = new Vector3(-0.02526183f, 0.04138698f, 1.190409f);
			zuobiMark.transform.localScale = new Vector3(0.9617417f, 0.6998807f, 1.114024f);
		}
		// Example: a 25-cost isMogu card becomes 100 under these backgrounds. Copies in state 5
		// and the scene "Xuanguan 5" are exempt.
		if (isMogu && cardState != 5 && (First.BG == 0 || First.BG == 3 || First.BG == 4) && SceneManager.GetActiveScene().name != "Xuanguan 5")
		{
			base.GetComponent<Cardproperties>().cost += 75;
		}
		TMP_Text costText = base.transform.GetChild(2).gameObject.GetComponent<TMP_Text>();
		string costString = base.GetComponent<Cardproperties>().cost.ToString();
		// Id 141 keeps its coin count in the label.
		if (pro.plantId != 141)
		{
			costText.text = costString;
			costText.ForceMeshUpdate();
		}
		if (SceneManager.GetActiveScene().name == "SampleScene")
		{
			kami = GameObject.Find("Main Camera");
			main = kami.GetComponent<First>();
		}
		if (SceneManager.GetActiveScene().name == "植物图鉴" || SceneManager.GetActiveScene().name == "僵尸图鉴")
		{
			kami = GameObject.Find("Main Camera");
			main2 = kami.GetComponent<First2>();
		}
		// Any match sets findThis; duplicate entries in scores change nothing.
		foreach (int score in data3.scores)
		{
			if (score == pro.plantId)
			{
				findThis = true;
			}
		}
		// A non-temporary card must sit under a parent whose name is an integer, since int.Parse
		// throws otherwise; temporary cards have no picker slot.
		if (!isLinshi)
		{
			xuankage = int.Parse(base.gameObject.transform.parent.name);
		}
	}

	/// <summary>
	/// The order of steps matters. First come the state overrides (jianbukecui, id 141, temporary
	/// cards), then the cost label and its blanking, then grey or clear picker overlays and
	/// right-click cancel. Last, only for tray cards during gameState 2, come the cooldown
	/// countdown and the sun check. The early return for banned cards skips everything after it,
	/// right-click cancel included.
	/// </summary>
	private void Update()
	{
		// Zeroing nowcoolDown on every frame means no card stays in cooldown while jianbukecui is
		// set.
		if (First.jianbukecui)
		{
			pro.nowcoolDown = 0f;
		}
		// Resetting both values to 99 on every frame holds the card in cooldown for as long as its
		// label reads "0".
		if (pro.plantId == 141 && base.transform.GetChild(2).gameObject.GetComponent<TMP_Text>().text == "0")
		{
			pro.coolDown = 99f;
			pro.nowcoolDown = 99f;
		}
		// Temporary cards override cost and cooldown on every frame so they are always free and
		// ready.
		if (isLinshi)
		{
			liveTime += Time.deltaTime;
			trueLiveTime += Time.deltaTime;
			pro.nowcoolDown = 0f;
			pro.cost = 0;
			// Takes at most one step per frame, once more than 0.01 seconds has built up. At 60
			// frames per second every frame steps, so with linshiSpeed 0.01 the 11-unit drop takes
			// 1100 steps, about 18 seconds. The card stops up to one step below linShiY.
			if (linshiID == 0 && base.transform.position.y >= linShiY && liveTime > 0.01f)
			{
				liveTime = 0f;
				base.transform.position = new Vector3(base.transform.position.x, base.transform.position.y - linshiSpeed, base.transform.position.z);
			}
			// The Animator is added once, at 20 seconds, four seconds before the card is
			// destroyed.
			if (trueLiveTime > 20f && !_linshiBool)
			{
				_linshiBool = true;
				base.gameObject.AddComponent<Animator>().runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>("卡牌");
			}
			if (trueLiveTime > 24f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		if (base.transform.position != lastPos && pro.plantId == 0)
		{
			lastPos = base.transform.position;
		}
		// Mask interaction is refreshed every frame so a card that changes state gets the matching
		// clip mode.
		UpdateMaskInteraction();
		TMP_Text costText = base.transform.GetChild(2).gameObject.GetComponent<TMP_Text>();
		if (pro.plantId != 141)
		{
			// Rewritten every frame, so cost changes such as id 54's appear on the next frame.
			costText.text = pro.cost.ToString();
			if (cardState != 0 && cardState != 5)
			{
				costText.ForceMeshUpdate();
			}
		}
		float hiddenY = 3.17f;
		if (data3.pingban && SceneManager.GetActiveScene().name == "SampleScene")
		{
			hiddenY = 3.814f;
		}
		// gameState 1 blanks picker labels; gameState 2 in "SampleScene" destroys picker cards and
		// copies, leaving the tray cards.
		if (cardState == 0 || cardState == 5)
		{
			if (First.gameState == 1)
			{
				costText.text = "";
			}
			if (First.gameState == 2 && SceneManager.GetActiveScene().name == "SampleScene")
			{
				UnityEngine.Object.Destroy(base.gameObject);
			}
		}
		// Labels are blanked outside the visible picker band: at or above hiddenY, or at or below
		// -2.207 in pingban "SampleScene".
		if (base.transform.position.y >= hiddenY && (cardState == 0 || cardState == 5))
		{
			costText.text = "";
		}
		if (base.transform.position.y <= -2.207f && (cardState == 0 || cardState == 5) && data3.pingban && SceneManager.GetActiveScene().name == "SampleScene")
		{
			costText.text = "";
		}
		float greyY = 2.7f;
		if (data3.pingban && SceneManager.GetActiveScene().name == "SampleScene")
		{
			greyY = 3.514f;
		}
		// Banned cards (id 56 under ifa, the jianbukecui list) are forced grey with a full bar
		// every frame. The return means these cards never count down and do not run the
		// right-click cancel here.
		if ((First.ifa && pro.plantId == 56) || (First.jianbukecui && (pro.plantId == 1 || pro.plantId == 11 || pro.plantId == 16 || pro.plantId == 19 || pro.plantId == 33 || pro.plantId == 42 || pro.plantId == 54 || pro.plantId == 55 || pro.plantId == 90 || pro.plantId == 91 || pro.plantId == 92 || pro.plantId == 64 || pro.plantId == 114 || pro.plantId == 116 || pro.plantId == 118 || pro.plantId == 129 || pro.plantId == 135 || pro.plantId == 149 || pro.plantId == 151)))
		{
			normal = false;
			Transform overlay = base.gameObject.transform.Find("CoolDown");
			Transform bar = overlay.GetChild(1);
			Transform mask = overlay.GetChild(0);
			float fill = 1f - pro.nowcoolDown / pro.coolDown;
			// With fill forced to 0, the bar sits at y 0 with full scale 1.
			fill = 0f;
			bar.transform.localPosition = new Vector3(0f, 0.70001f * fill, 0f);
			bar.transform.localScale = new Vector3(1f, 1f - fill, 1f);
			SpriteRenderer barRenderer = bar.GetComponent<SpriteRenderer>();
			SpriteRenderer maskRenderer = mask.GetComponent<SpriteRenderer>();
			Color color = barRenderer.color;
			color.a = 0.7f;
			barRenderer.color = color;
			maskRenderer.color = color;
			return;
		}
		else if (base.transform.position.y >= greyY && cardState == 0 && normal || (First.ifa && pro.plantId == 56) || (gaonananniu.gaonan.DONTLY != 0 && First.guanqiaxuhao == 300 && (pro.plantId == 32 || pro.plantId == 46)) || (First.jianbukecui && (pro.plantId == 1 || pro.plantId == 11 || pro.plantId == 16 || pro.plantId == 19 || pro.plantId == 33 || pro.plantId == 42 || pro.plantId == 54 || pro.plantId == 55 || pro.plantId == 90 || pro.plantId == 91 || pro.plantId == 92 || pro.plantId == 64 || pro.plantId == 114 || pro.plantId == 116 || pro.plantId == 118 || pro.plantId == 129 || pro.plantId == 135 || pro.plantId == 149 || pro.plantId == 151)))
		{
			// Greys a picker card when it first rises to or above greyY, turning normal from true
			// to false, or on every frame for the level 300 ban on ids 32 and 46.
			normal = false;
			Transform overlay = base.gameObject.transform.Find("CoolDown");
			Transform bar = overlay.GetChild(1);
			Transform mask = overlay.GetChild(0);
			float fill = 1f - pro.nowcoolDown / pro.coolDown;
			fill = 0f;
			bar.transform.localPosition = new Vector3(0f, 0.70001f * fill, 0f);
			bar.transform.localScale = new Vector3(1f, 1f - fill, 1f);
			SpriteRenderer barRenderer = bar.GetComponent<SpriteRenderer>();
			SpriteRenderer maskRenderer = mask.GetComponent<SpriteRenderer>();
			Color color = barRenderer.color;
			color.a = 0.7f;
			barRenderer.color = color;
			maskRenderer.color = color;
		}
		// When a grey picker card drops below greyY, the overlay is cleared once; banned ids 32
		// and 46 stay grey because normal goes back to false and the method returns.
		if (base.transform.position.y < greyY && cardState == 0 && !normal)
		{
			normal = true;
			if (gaonananniu.gaonan.DONTLY != 0 && First.guanqiaxuhao == 300 && (pro.plantId == 32 || pro.plantId == 46))
			{
				normal = false;
				return;
			}
			Transform overlay = base.gameObject.transform.Find("CoolDown");
			Transform bar = overlay.GetChild(1);
			Transform mask = overlay.GetChild(0);
			float fill = 1f - pro.nowcoolDown / pro.coolDown;
			fill = 0f;
			bar.transform.localPosition = new Vector3(0f, 0.70001f * fill, 0f);
			bar.transform.localScale = new Vector3(1f, 1f - fill, 1f);
			SpriteRenderer barRenderer = bar.GetComponent<SpriteRenderer>();
			SpriteRenderer maskRenderer = mask.GetComponent<SpriteRenderer>();
			Color color = barRenderer.color;
			color.a = 0f;
			barRenderer.color = color;
			maskRenderer.color = color;
		}
		// Unfound cards in "植物图鉴" are greyed on every frame, overriding any clearing above.
		if (SceneManager.GetActiveScene().name == "植物图鉴" && !findThis)
		{
			normal = false;
			Transform overlay = base.gameObject.transform.Find("CoolDown");
			Transform bar = overlay.GetChild(1);
			Transform mask = overlay.GetChild(0);
			float fill = 1f - pro.nowcoolDown / pro.coolDown;
			fill = 0f;
			bar.transform.localPosition = new Vector3(0f, 0.70001f * fill, 0f);
			bar.transform.localScale = new Vector3(1f, 1f - fill, 1f);
			SpriteRenderer barRenderer = bar.GetComponent<SpriteRenderer>();
			SpriteRenderer maskRenderer = mask.GetComponent<SpriteRenderer>();
			Color color = barRenderer.color;
			color.a = 0.7f;
			barRenderer.color = color;
			maskRenderer.color = color;
		}
		// Replaces the cost label after all other label updates this frame.
		if (First.ZUOBIZHE)
		{
			costText.text = "作弊者";
		}
		// isPlanting is static, so only the first card updated in that frame does the cancel;
		// later cards already see it false.
		if (isPlanting && Input.GetMouseButtonDown(1))
		{
			GameObject[] cards = GameObject.FindGameObjectsWithTag("Card");
			foreach (GameObject card in cards)
			{
				card.GetComponent<CardClick>().thisClick = false;
			}
			isPlanting = false;
			UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("PlatingCard"));
			UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Plating"));
		}
		// The local z is pinned to -0.01 on every frame.
		base.transform.localPosition = new Vector3(base.transform.localPosition.x, base.transform.localPosition.y, -0.01f);
		// Everything below applies only to tray cards during gameState 2.
		if (First.gameState != 2 || cardState != 1)
		{
			return;
		}
		if (pro.nowcoolDown > 0f)
		{
			Transform overlay = base.gameObject.transform.Find("CoolDown");
			Transform bar = overlay.GetChild(1);
			Transform mask = overlay.GetChild(0);
			// Ids 46 and 83, and every card while First.ifa is set, cool down only while no
			// LivePlant with the same ID is on the field. With First.ifa set, id 53 never ticks:
			// the first test fails on ifa and the inner test excludes 53.
			if (pro.plantId != 46 && pro.plantId != 83 && !First.ifa)
			{
				pro.nowcoolDown -= Time.deltaTime;
			}
			if (pro.plantId == 83 || pro.plantId == 46 || First.ifa)
			{
				if (pro.plantId != 53)
				{
					GameObject[] livePlants = GameObject.FindGameObjectsWithTag("LivePlant");
					bool onField = false;
					for (int j = 0; j < livePlants.Length; j++)
					{
						if (livePlants[j].GetComponent<Planting>().ID == pro.plantId)
						{
							onField = true;
						}
					}
					if (!onField)
					{
						pro.nowcoolDown -= Time.deltaTime;
					}
				}
			}
			// Id 54 costs 50 plus 75 per planted copy; two on the field give 200. The price is
			// recomputed only while the card is cooling down.
			if (pro.plantId == 54)
			{
				GameObject[] livePlants = GameObject.FindGameObjectsWithTag("LivePlant");
				int copies = 0;
				for (int k = 0; k < livePlants.Length; k++)
				{
					if (livePlants[k].GetComponent<Planting>().ID == 54 && livePlants[k].CompareTag("LivePlant"))
					{
						copies++;
					}
				}
				pro.cost = 50 + copies * 75;
			}
			// fill is the elapsed fraction of the cooldown. Example: coolDown 7.5 and nowcoolDown
			// 5 give fill 0.333, so the bar moves to y 0.233 at 0.667 height; at fill 1 it has no
			// height.
			float fill = 1f - pro.nowcoolDown / pro.coolDown;
			bar.transform.localPosition = new Vector3(0f, 0.70001f * fill, 0f);
			bar.transform.localScale = new Vector3(1f, 1f - fill, 1f);
			SpriteRenderer barRenderer = bar.GetComponent<SpriteRenderer>();
			SpriteRenderer maskRenderer = mask.GetComponent<SpriteRenderer>();
			Color color = barRenderer.color;
			color.a = 0.7f;
			barRenderer.color = color;
			maskRenderer.color = color;
		}
		else
		{
			// Ready but short of sun: only the mask greys, and the bar is left as it is.
			if (main.Sun < pro.cost)
			{
				SpriteRenderer maskRenderer = base.gameObject.transform.Find("CoolDown").GetChild(0).GetComponent<SpriteRenderer>();
				Color color = maskRenderer.color;
				color.a = 0.7f;
				maskRenderer.color = color;
				return;
			}
			// A temporary card older than 20 seconds keeps its current overlay.
			if (isLinshi && trueLiveTime > 20f)
			{
				return;
			}
			// Returns the bar to full size once the cooldown is done.
			if (pro.nowcoolDown <= 1f)
			{
				Transform bar = base.gameObject.transform.Find("CoolDown").GetChild(1);
				bar.transform.localPosition = new Vector3(0f, 0f, 0f);
				bar.transform.localScale = new Vector3(1f, 1f, 1f);
			}
			// Cleared only when affordable and not carried, so a carried card stays grey.
			if (main.Sun >= pro.cost && !thisClick)
			{
				Transform overlay = base.gameObject.transform.Find("CoolDown");
				Transform mask = overlay.GetChild(0);
				Transform bar = overlay.GetChild(1);
				SpriteRenderer maskRenderer = mask.GetComponent<SpriteRenderer>();
				SpriteRenderer barRenderer = bar.GetComponent<SpriteRenderer>();
				Color color = maskRenderer.color;
				color.a = 0f;
				maskRenderer.color = color;
				barRenderer.color = color;
			}
		}
	}

	/// <summary>
	/// Public entry point that applies the same per-state mask mode as the private method.
	/// </summary>
	public void UpdateMaskInteraction()
	{
		SetMaskInteractionForObject();
	}

	/// <summary>
	/// Sprites of cards in state 0 or 5 render only inside a SpriteMask, clipping picker cards and
	/// copies to the mask's area. Other states, including 9 during the return, draw unclipped.
	/// GetComponentsInChildren without includeInactive skips inactive children.
	/// </summary>
	private void SetMaskInteractionForObject()
	{
		SpriteRenderer[] spriteRenderers = GetComponentsInChildren<SpriteRenderer>();
		for (int i = 0; i < spriteRenderers.Length; i++)
		{
			if (spriteRenderers[i] != null)
			{
				if (cardState == 0 || cardState == 5)
				{
					spriteRenderers[i].maskInteraction = SpriteMaskInteraction.VisibleInsideMask;
				}
				else
				{
					spriteRenderers[i].maskInteraction = SpriteMaskInteraction.None;
				}
			}
		}
	}
}
