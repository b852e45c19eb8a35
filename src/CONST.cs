/*
 * Gathers constants shared across the game: movement and placement factors, names and
 * slash-separated hierarchy paths for bind points and UI nodes, length limits for names and text,
 * quest state and type codes, animation action ids and special model ids. No state lives here.
 * Const values are copied into calling code at compile time, so a change reaches other assemblies
 * only after they are recompiled. The two non-const members are static readonly because an
 * Encoding instance and a Vector3 cannot be compile-time constants.
 */
using System;
using System.Text;

public class CONST
{
	public const float SPEED_BASE = 4200f;
	/// <summary>
	/// UTF-8 can take more than one byte per non-ASCII character, so a byte count encoded with this
	/// can exceed the character count.
	/// </summary>
	public static readonly System.Text.Encoding MyEncoding = System.Text.Encoding.UTF8;
	public static readonly UnityEngine.Vector3 SHOW_POS = new UnityEngine.Vector3(100, 18.65f, 5.5f);
	public const string UIName = "_UIRoot";
	public const string VoiceName = "_02_voice";
	public const string RideModelName = "RidePos";
	/// <summary>
	/// The same name is the first segment of RideBindModel below, so renaming it means updating
	/// that path too.
	/// </summary>
	public const string MainModelName = "ModelPos";
	public const string ManagerName = "_00_MANAGER";
	public const string CheckPlayer = "CheckPlayer";
	public const string ScriptEffect = "ScriptEffect";
	public const string SDKCallBack = "_01_SDKCallBack";
	public const string DynamicObjectName = "DynamicObject";
	/// <summary>
	/// The first segment equals MainModelName and the last segment equals RIDE_BIND_BASE, so this
	/// path has to stay in step with both constants.
	/// </summary>
	public const String RideBindModel = "ModelPos/BodyRig/Bip01/Bip01_Pelvis/Bip01_Spine/Ride";
	public const float SkinWidth = 0.13f;
	public const float PosOffSet = 0.12f;
	// 联网相关的端口区间
	public const int N_SOCKET_MIN_PORTNUM = 7000;
	/// <summary>
	/// Ports 7000 to 7999 inclusive give 1000 values.
	/// </summary>
	public const int N_SOCKET_MAX_PORTNUM = 7999;
	/// <summary>
	/// Equals N_SOCKET_MAX_PORTNUM minus N_SOCKET_MIN_PORTNUM, 7999 - 7000 = 999, so it is the span
	/// between the bounds, one less than the count of ports.
	/// </summary>
	public const int N_SOCKET_PORTRANGE = 999;
	// 特效名称相关
	public const string WING_NAME = "mYwING";
	public const string WPN_TRAN = "MyWeapon";
	public const string RIDE_BIND_BASE = "Ride";
	public const string L_WEAPON_BIND = "Weapon_L";
	public const string R_WEAPON_BIND = "Weapon_R";
	/// <summary>
	/// This is WPN_TRAN plus the child segment "effect", so it resolves under the weapon node.
	/// </summary>
	public const string WPN_EFFECT_TRAN = "MyWeapon/effect";
	public const string WING_BIND = "BodyRig/Hips/Spine/Chest/Wing";
	public const string PACKAGE_POS = "UIMainMenu/UI_Package/Package_Box/Box_PackageItem";
	/// <summary>
	/// This path runs through a Bip02 chain, while WINGS_BIND, F_WEAPON_BIND and the hand paths run
	/// through Bip01.
	/// </summary>
	public const string RIDE_BIND = "BodyRig/Bip02/Bip02_Pelvis/Bip02_Spine/Bip02_Spine1/Ride";
	public const string WINGS_BIND = "BodyRig/Bip01/Bip01_Pelvis/Bip01_Spine/Bip01_Spine1/WingRig";
	public const string F_WEAPON_BIND = "BodyRig/Bip01/Bip01_Pelvis/Bip01_Spine/Bip01_Spine1/Weapon_B";
	/// <summary>
	/// The left and right hand paths differ only in their L and R segments below Bip01_Neck.
	/// </summary>
	public const string L_HAND_BIND = "BodyRig/Bip01/Bip01_Pelvis/Bip01_Spine/Bip01_Spine1/Bip01_Neck/Bip01_L_Clavicle/Bip01_L_UpperArm/Bip01_L_Forearm/Bip01_L_Hand";
	public const string R_HAND_BIND = "BodyRig/Bip01/Bip01_Pelvis/Bip01_Spine/Bip01_Spine1/Bip01_Neck/Bip01_R_Clavicle/Bip01_R_UpperArm/Bip01_R_Forearm/Bip01_R_Hand";
	public const int MAX_HONGBAO	        	= 128;
	public const int MAX_ACCNAMESIZE            = 48;
	public const int MAX_PASSWORD			    = 16;
	public const int MAX_CHARINFO				= 3;
	public const int MAX_ORDERID				= 64;		// 订单编号
	public const int MAX_NAMESIZE				= 32;
	public const int MAX_IP_LENGTH				= 16;
	public const int Max_NameLength				= 6;
	public const int MAX_NUMPASSWORD			= 32;		// 4位数字密码
	public const int MaX_PACKAGEPAGENUM			= 16;		// 分页数
	public const int MAX_MAIL_TEXTSIZE			= 512;
	public const int MAX_KFTRADEMESSAGE			= 256;
	public const int MAX_FACEBOOKNAMESIZE		= 128;
	public const int MAX_QUESTNAMESIZE			= 64;
	

	

	/// <summary> NPC任务的当前状态</summary>
	public const int NPCQUEST_STATE_ACCEPT        = 1;      //任务可以接取
	public const int NPCQUEST_STATE_FINISH        = 2;	   //任务可以完成
	public const int NPCQUEST_STATE_RUNNING       = 3;	  //进行中(耐心战斗。。。)
	public const int NPCQUEST_STATE_FAILED        = 4;    //任务已经失败
	/// <summary>
	/// Type codes run from 1 to 5 and are separate from the quest state codes above, even though
	/// the numbers overlap.
	/// </summary>
	public const int TTP_COMMON    = 1;    //一般任务
	public const int TTP_ACCEPT_QUEST    = 2;    //可以接取的任务
	public const int TTP_FINISH_QUEST    = 3;    //已经可以完成的任务
	public const int TTP_DETAIL_QUEST    = 4;    //任务详细信息
	public const int TTP_DISBAND_QUEST    = 5;    //客户端处理任务删除

	public const byte MAX_HEAD = 3;		//玩家初始化时的头像 男 0 1 2 女 100 101 102 初始化为 0 和 100
	public const byte DEFAULT_MALE_HEAD = 0;		// 默认男性头像
	public const byte DEFAULT_FEMALE_HEAD = 100;		// 默认女性头像

	/// <summary> 屏幕缩放至4:3时的宽度</summary>
	public const int SCREEN_W_4x3 = 1024;
	/// <summary> 屏幕缩放至4:3时的高度</summary>
	public const int SCREEN_H_4x3 = 768;
	/// <summary> 屏幕缩放至3:2时的宽度</summary>
	public const int SCREEN_W_3x2 = 1080;
	/// <summary> 屏幕缩放至3:2时的高度</summary>
	public const int SCREEN_H_3x2 = 720;
	/// <summary> 屏幕缩放至16:10时的宽度</summary>
	public const int SCREEN_W_16x10 = 1280;
	/// <summary> 屏幕缩放至16:10时的高度</summary>
	public const int SCREEN_H_16x10 = 800;
	/// <summary> 屏幕缩放至16:9时的宽度——官方推荐宽度，其他宽度可以据此推算出比例</summary>
	public const int SCREEN_W_16x9 = 1280;
	/// <summary> 屏幕缩放至16:9时的高度——官方推荐高度，其他高度可以据此推算出比例</summary>
	public const int SCREEN_H_16x9 = 720;
	/// <summary> 屏幕最大宽度</summary>
	public const int SCREEN_W_MAX = 1600;

	public const string AssetBundleUpdateFilePath  = "GameUpdate";
	public const int EmptyModel								= 131;
	public const string CONST_KEY_GAT = "Key_Game_A_T_O_T"; 
	public const string KEY_BC = "KEY_bc";
	public const string AssetBundlesOutputPath = "myassets";
	public const string KEY_NOTENTER_THOUSAND = "KEY_Not_EnterThousand";


	/// <summary>
	/// Stand, run and ride ids lie in 100 to 104, and the others near 1200 to 1300. ActionJoin3
	/// (1297) is lower than ActionJoin1 (1298), so the name suffix does not give numeric order.
	/// </summary>
	public const int ActionStand1 = 100;
	public const int ActionStand2 = 101;
	public const int ActionRun1 = 102;
	public const int ActionRun2 = 103;
	public const int ActionRide = 104;
	public const int ActionHurt	= 1201;
	public const int ActionDeath = 1200;
	public const int ActionBorn = 1202;
	public const int ActionIdle = 1203;
	public const int ActionJoin1 = 1298;
	public const int ActionJoin2 = 1299;
	public const int ActionJoin3 = 1297;
	public const int ModelWuya = 599;
	/// <summary>
	/// These ids are uint, unlike the int action ids, so comparing them with int values needs a
	/// conversion.
	/// </summary>
	public const uint Player_Clone 	= 6666;		// 走cs换装 配置表 id
	public const uint Arena_Statue  = 7777; 
	public const uint TradeCityOwner = 7778;
	public const uint Player_Package = 777;

	public const float Carriage_Distance = 10f;		// 使用珍宝礼盒时的距离

	/// <summary>
	/// The integer literal 4 converts implicitly to 4f.
	/// </summary>
	public const float MaxTouchDis        = 4;

	/// <summary>
	/// UNKONWN is 0, so a default or unset SexType reads as unknown.
	/// </summary>
	public enum SexType
	{
		UNKONWN	= 0,
		Male		= 1,
		FeMale	= 2,
	}
	public const string SceneRoot	= "SCENE";
	/// <summary>
	/// _MainTex is Unity's standard main texture property name for materials.
	/// </summary>
	public const string MainTextName	= "_MainTex";
}
