/*
 * Parses '#'-separated bullet pattern strings into typed parameter objects and caches them in a
 * list, where each entry's list position serves as its ID. getBulletIndex searches the cache for
 * an identical string and, only on a miss, calls addBullet. addBullet splits the string and picks
 * one of the EnemyBulletFather subclasses from the first field. It resolves prefab names to mould
 * indices through EnemyBulletCreator.Static and GameEffectCreator.Static. Callers read entries
 * back with getBulletInfo and cast father to the subclass that matches type. Static is assigned in
 * Start, and toClearList empties the cache, which makes every ID handed out earlier invalid.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

//游戏子弹管理器
public class GameBulletManager : MonoBehaviour 
{
	//读取子弹信息
	public class BulletInfo
	{
		/// <summary>
		/// The full source string, compared by getBulletIndex to find an existing entry.
		/// </summary>
		public string infoStr;
		/// <summary>
		/// The first '#' field, which tells which EnemyBulletFather subclass father holds.
		/// </summary>
		public string type;
		/// <summary>
		/// The parsed parameters; left null when type matches none of the branches in addBullet.
		/// </summary>
		public EnemyBulletFather father;
	};


	/// <summary>
	/// Has no members; it exists only so BulletInfo.father can hold any of the manager types.
	/// </summary>
	public class EnemyBulletFather
	{
		
	};


	//子弹种类的管理器
	public class EnemyBulletZxManager : EnemyBulletFather
	{
		/// <summary>
		/// One entry per repeated five-field group in a "zx" string, kept in string order.
		/// </summary>
		public List<EnemyBulletZx> bulletList;
	}
	
	public class EnemyBulletSxManager : EnemyBulletFather
	{
		public List<EnemyBulletSx> bulletList;
	}

	public class EnemyBulletTtManager : EnemyBulletFather
	{
		//管理速度
		public List<EnemyBulletTt> bulletList;
	}
	
	public class EnemyBulletDdManager : EnemyBulletFather
	{
		//管理所有的导弹，不停初始化发射
		public List<EnemyBulletDd> bulletList;
	}

	public class EnemyBulletDcManager : EnemyBulletFather
	{
		public List<EnemyBulletDc> bulletList;
	}
	
	/// <summary>
	/// Filled from one flat run of fields, arr[1] to arr[10], in the same order as these fields are
	/// declared; it has no repeated groups.
	/// </summary>
	public class EnemyBulletPwxAManager : EnemyBulletFather
	{
		//给子弹的数量
		public int totalSize;
		//子弹的模型号
		public int bulletMouldIndex;
		/// <summary>
		/// Resolved through EnemyBulletCreator like bulletMouldIndex, not through the effect
		/// creator.
		/// </summary>
		public int aimMouldIndex;
		//子弹特效号
		public int effectMouldIndex;
		//一轮发射子弹的数量
		public int cycleNum;
		public float offsetMin;
		public float offsetMax;
		public float accOfGravity;
		public float bulletAliveTime;
		public float nextBulletDelayTime;
	}
	
	public class EnemyBulletPwxBManager : EnemyBulletFather
	{
		public List<EnemyBulletPwxB> bulletList;


		/// <summary>
		/// Reads delayCreateTime from entry index; an index outside 0..Count-1 throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public float getDelayTime(int index)
		{
			return bulletList[index].delayCreateTime;
		}
	}

	public class EnemyBulletPwxB 
	{
		public int bulletMouldIndex;
		public int aimMouldIndex;
		//子弹特效号
		public int effectMouldIndex;
		public float minAngle;
		public float maxAngle;
		public float accOfGravity;
		public float bulletAliveTime;
		public float delayCreateTime;
	}
	
	/// <summary>
	/// Filled from the flat fields arr[1] to arr[8], with no repeated groups.
	/// </summary>
	public class EnemyBulletGzManager : EnemyBulletFather
	{
		public int totalSize;
		public int bulletMouldIndex;
		public float bulletOffsetTime;
		public float angleMin;
		public float angleMax;
		public float moveSpeed;
		public float angleSpeed;
		public float beginFollowDis;
	}
	
	public class EnemyBulletCzxlManager : EnemyBulletFather
	{
		public List<EnemyBulletCzxl> bulletList;
	}

	/// <summary>
	/// Filled from the flat fields arr[1] to arr[6]; the first is a prefab name, the rest are
	/// parsed as floats.
	/// </summary>
	public class EnemyBulletHxbManager : EnemyBulletFather
	{
		public int bulletMouldIndex;
		//播放一次周期要的时间
		public float oneCycleTime;
		public float beginAngleMin;
		public float beginAngleMax;
		//第一次旋转速度
		public float rotateSpeedUp;
		//第二次旋转速度
		public float rotateSpeedDown;

	}
	
	
	
	//十字子弹
	public class EnemyBulletZx
	{
		public int bulletMouldIndex;
		public float delayTime;
		public float angleMin;
		public float angleMax;
		public float moveSpeed;
	};
	
	//摆线子弹
	public class EnemyBulletSx
	{
		public int bulletMouldIndex;
		public float delayTime;
		public float angleChangeSpeed;
		public float offsetDis;
		public float angleMin;
		public float angleMax;
		public float moveSpeed;
	};
	
	//抛体子弹
	public class EnemyBulletTt
	{
		public int bulletMouldIndex;
		public float delayTime;
		public float angleMin;
		public float angleMax;
		public float moveSpeed;
		public float accOfGravity;
		public float oneCycleTime;
	};
	
	//导弹子弹
	public class EnemyBulletDd
	{
		/// <summary>
		/// Both indices come from EnemyBulletCreator, taken from the first two fields of each
		/// eleven-field group.
		/// </summary>
		public int bulletMouldIndex1;
		public int bulletMouldIndex2;
		public float reachStopPointNeedTime;
		public float createPositionX;
		public float createPositionY;
		public float createPositionZ;
		public float stopTimeMin,stopTimeMax;
		public float moveSpeed;
		public float angleSpeed;
		public float beginFollowDis;
	}
	
	public class EnemyBulletCzxl
	{
		public int bulletMouldIndex;
		public int aimMouldIndex;
		//子弹特效号
		public int effectMouldIndex;
		public float accOfGravity;
		public float dropTime;
		public float waitDelayTime;
		/// <summary>
		/// Copied unchanged from the shared header of the string.
		/// </summary>
		public float minZ,maxZ;
		/// <summary>
		/// Absolute X positions: addBullet maps the string's fractions onto the road range at parse
		/// time.
		/// </summary>
		public float minX,maxX;
	}
	
	public class EnemyBulletDc
	{
		public int bulletMouldIndex;
		public int totalSize;
		//最大角度，加的偏移量
		public float angleMin;
		public float angleMax;
		//每次请求创建下一个对象的时间间隔
		public float offsetTime;
		public float offsetLength;
		//第一个子弹创建的距离，第一个创建的延时
		public float firstCreateLength;
		public float firstCreateDelayTime;
	}
	//静态对象
	public static GameBulletManager Static;
	/// <summary>
	/// The cache, where the position of an entry is the ID returned by getBulletIndex and accepted
	/// by getBulletInfo.
	/// </summary>
	private List<BulletInfo> bulletList=new List<BulletInfo>();
	// Use this for initialization
	void Start () 
	{
		Static = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	//请求清除列表,为了解决吃道具的问题.清除之前定制的子弹.
	public void toClearList()
	{
		// After this, earlier IDs no longer point at their entries, and the next request for the
		// same string is parsed again and numbered from 0.
		bulletList.Clear();
	}
	public BulletInfo getBulletInfo(int bulletIndex)
	{
		// Plain index access; an ID outside 0..Count-1 throws ArgumentOutOfRangeException.
		return bulletList[bulletIndex];
	}
	//请求得到一个ID
	public int getBulletIndex(string str)
	{
		// This is a linear scan, so each lookup costs one comparison per cached pattern until a
		// match is found.
		int num = bulletList.Count;

		for(int i=0;i<num;i++)
		{
			// CompareTo is culture-sensitive, so 0 means equal under the current culture. A null
			// str throws either here or in addBullet's Split.
			if (str.CompareTo(bulletList[i].infoStr)==0) 
			{
				return i;
			}
		}
		
		// On a miss the string is parsed and appended, so the returned ID is the new last index.
		return addBullet(str);
	}
	//添加一个子弹信息，解析子弹四码
	private int addBullet(string str)
	{
		// For example, "zx#2#a#0.5#0#90#3#b#1#10#20#4" gives num=2: group 0 reads arr[2..6] and
		// group 1 reads arr[7..11].
		string[] arr = str.Split('#');

		BulletInfo temp = new BulletInfo ();
		temp.infoStr = str;
		string type = arr [0];
		temp.type = type;
		if(type.CompareTo("zx")==0)
		{
			// A string with fewer than 2+num*5 fields throws IndexOutOfRangeException. Bad numbers
			// throw FormatException, and the entry is not cached.
			int num =int.Parse(arr[1]);
			EnemyBulletZxManager tempMan=new EnemyBulletZxManager();
			temp.father=tempMan;
			tempMan.bulletList=new List<EnemyBulletZx>();

			for(int i=0;i<num;i++)
			{
				string s1=arr[2+i*5];
				string s2=arr[3+i*5];
				string s3=arr[4+i*5];
				string s4=arr[5+i*5];
				string s5=arr[6+i*5];
				
				EnemyBulletZx t=new EnemyBulletZx();

				t.bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s1);
				// InvariantCulture makes '.' the decimal separator whatever the device locale is.
				t.delayTime=float.Parse(s2,CultureInfo.InvariantCulture);
				t.angleMin=float.Parse(s3,CultureInfo.InvariantCulture);
				t.angleMax=float.Parse(s4,CultureInfo.InvariantCulture);
				t.moveSpeed=float.Parse(s5,CultureInfo.InvariantCulture);
				tempMan.bulletList.Add(t);
			}
			
		}
		else if(type.CompareTo("dc")==0)
		{
			EnemyBulletDcManager tempMan=new EnemyBulletDcManager();
			temp.father=tempMan;
			// Each "dc" group holds eight fields starting at arr[2+i*8]; the second field is an
			// integer count.
			int num =int.Parse(arr[1]);
			tempMan.bulletList=new List<EnemyBulletDc>();

			for(int i=0;i<num;i++)
			{
				string s1=arr[2+i*8];
				string s2=arr[3+i*8];
				string s3=arr[4+i*8];
				string s4=arr[5+i*8];
				string s5=arr[6+i*8];
				string s6=arr[7+i*8];
				string s7=arr[8+i*8];
				string s8=arr[9+i*8];
				
				EnemyBulletDc t=new EnemyBulletDc();

				t.bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s1);
				t.totalSize=int.Parse(s2);
				t.angleMin=float.Parse(s3,CultureInfo.InvariantCulture);
				t.angleMax=float.Parse(s4,CultureInfo.InvariantCulture);
				t.offsetTime=float.Parse(s5,CultureInfo.InvariantCulture);
				t.offsetLength=float.Parse(s6,CultureInfo.InvariantCulture);
				t.firstCreateLength=float.Parse(s7,CultureInfo.InvariantCulture);
				t.firstCreateDelayTime=float.Parse(s8,CultureInfo.InvariantCulture);
				tempMan.bulletList.Add(t);
			}
			
		}
		else if(type.CompareTo("pwxA")==0)
		{
			// "pwxA" has no count field: arr[1] is totalSize itself, and no groups follow.
			EnemyBulletPwxAManager pwxManA=new EnemyBulletPwxAManager();
			temp.father=pwxManA;
			string s1=arr[1];
			string s2=arr[2];
			string s3=arr[3];
			string s4=arr[4];
			string s5=arr[5];
			string s6=arr[6];
			string s7=arr[7];
			string s8=arr[8];
			string s9=arr[9];
			string s10=arr[10];
			pwxManA.totalSize=int.Parse(s1);
			pwxManA.bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s2);
			pwxManA.aimMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s3);
			pwxManA.effectMouldIndex=GameEffectCreator.Static.addEffectPerfabAndGetBulletIndex(s4);
			pwxManA.cycleNum=int.Parse(s5);
			pwxManA.offsetMin=float.Parse(s6,CultureInfo.InvariantCulture);
			pwxManA.offsetMax=float.Parse(s7,CultureInfo.InvariantCulture);
			pwxManA.accOfGravity=float.Parse(s8,CultureInfo.InvariantCulture);
			pwxManA.bulletAliveTime=float.Parse(s9,CultureInfo.InvariantCulture);
			pwxManA.nextBulletDelayTime=float.Parse(s10,CultureInfo.InvariantCulture);
		}
		else if(type.CompareTo("dd")==0)
		{
			// Groups of eleven start at arr[2], so group 1 begins at arr[13].
			int num =int.Parse(arr[1]);
			
			EnemyBulletDdManager tempMan=new EnemyBulletDdManager();
			temp.father=tempMan;
			tempMan.bulletList=new List<EnemyBulletDd>();
			
			for(int i=0;i<num;i++)
			{
				string s1=arr[2+i*11];
				string s2=arr[3+i*11];
				string s3=arr[4+i*11];
				string s4=arr[5+i*11];
				string s5=arr[6+i*11];
				string s6=arr[7+i*11];
				string s7=arr[8+i*11];
				string s8=arr[9+i*11];
				string s9=arr[10+i*11];
				string s10=arr[11+i*11];
				string s11=arr[12+i*11];
				
				EnemyBulletDd t=new EnemyBulletDd();

				t.bulletMouldIndex1=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s1);
				t.bulletMouldIndex2=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s2);

				t.reachStopPointNeedTime=float.Parse(s3,CultureInfo.InvariantCulture);
				t.createPositionX=float.Parse(s4,CultureInfo.InvariantCulture);
				t.createPositionY=float.Parse(s5,CultureInfo.InvariantCulture);
				t.createPositionZ=float.Parse(s6,CultureInfo.InvariantCulture);
				t.stopTimeMin=float.Parse(s7,CultureInfo.InvariantCulture);
				t.stopTimeMax=float.Parse(s8,CultureInfo.InvariantCulture);
				t.moveSpeed=float.Parse(s9,CultureInfo.InvariantCulture);
				t.angleSpeed=float.Parse(s10,CultureInfo.InvariantCulture);
				t.beginFollowDis=float.Parse(s11,CultureInfo.InvariantCulture);
				tempMan.bulletList.Add(t);
			}
		}
		else if(type.CompareTo("tt")==0)
		{
			// Groups of seven start at arr[2+i*7], the same layout as "sx" but with different
			// field meanings.
			int num =int.Parse(arr[1]);
			
			EnemyBulletTtManager tempMan=new EnemyBulletTtManager();
			temp.father=tempMan;
			tempMan.bulletList=new List<EnemyBulletTt>();
			
			for(int i=0;i<num;i++)
			{
				string s1=arr[2+i*7];
				string s2=arr[3+i*7];
				string s3=arr[4+i*7];
				string s4=arr[5+i*7];
				string s5=arr[6+i*7];
				string s6=arr[7+i*7];
				string s7=arr[8+i*7];
				
				EnemyBulletTt t=new EnemyBulletTt();
				t.bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s1);
				t.delayTime=float.Parse(s2,CultureInfo.InvariantCulture);
				t.angleMin=float.Parse(s3,CultureInfo.InvariantCulture);
				t.angleMax=float.Parse(s4,CultureInfo.InvariantCulture);
				t.moveSpeed=float.Parse(s5,CultureInfo.InvariantCulture);
				t.accOfGravity=float.Parse(s6,CultureInfo.InvariantCulture);
				t.oneCycleTime=float.Parse(s7,CultureInfo.InvariantCulture);
				tempMan.bulletList.Add(t);
			}
		}
		else if(type.CompareTo("gz")==0)
		{
			EnemyBulletGzManager tempMan=new EnemyBulletGzManager();
			temp.father=tempMan;
			
			string s1=arr[1];
			string s2=arr[2];
			string s3=arr[3];
			string s4=arr[4];
			string s5=arr[5];
			string s6=arr[6];
			string s7=arr[7];
			string s8=arr[8];
			
			tempMan.totalSize=int.Parse(s1);
			tempMan.bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s2);
			tempMan.bulletOffsetTime=float.Parse(s3,CultureInfo.InvariantCulture);
			tempMan.angleMin=float.Parse(s4,CultureInfo.InvariantCulture);
			tempMan.angleMax=float.Parse(s5,CultureInfo.InvariantCulture);
			tempMan.moveSpeed=float.Parse(s6,CultureInfo.InvariantCulture);
			tempMan.angleSpeed=float.Parse(s7,CultureInfo.InvariantCulture);
			tempMan.beginFollowDis=float.Parse(s8,CultureInfo.InvariantCulture);
		}
		
		else if(type.CompareTo("czxl")==0)
		{
			// "czxl" has an eight-field header, arr[1] to arr[8], shared by every drop, followed
			// by num groups of three starting at arr[9]. With num=2 the groups are arr[9..11] and
			// arr[12..14].
			EnemyBulletCzxlManager tempMan=new EnemyBulletCzxlManager();
			temp.father=tempMan;
			
			string s1=arr[1];
			string s2=arr[2];
			string s3=arr[3];
			string s4=arr[4];
			string s5=arr[5];
			string s6=arr[6];
			string s7=arr[7];
			string s8=arr[8];
			
			int num =int.Parse(s1);
			// The prefab and effect names are resolved once and then copied into every entry.
			int bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s2);
			int aimMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s3);
			int effectMouldIndex=GameEffectCreator.Static.addEffectPerfabAndGetBulletIndex(s4);
			float acc=float.Parse(s5,CultureInfo.InvariantCulture);
			float dropTime=float.Parse(s6,CultureInfo.InvariantCulture);
			float minZ=float.Parse(s7,CultureInfo.InvariantCulture);
			float maxZ=float.Parse(s8,CultureInfo.InvariantCulture);
			
			tempMan.bulletList=new List<EnemyBulletCzxl>();
			
			for(int i=0;i<num;i++)
			{
				EnemyBulletCzxl t= new EnemyBulletCzxl();
				
				string s9=arr[9+i*3];
				string s10=arr[10+i*3];
				string s11=arr[11+i*3];
				float waitDelayTime=float.Parse(s9,CultureInfo.InvariantCulture);
				float minX=float.Parse(s10,CultureInfo.InvariantCulture);
				float maxX=float.Parse(s11,CultureInfo.InvariantCulture);
				
				t.bulletMouldIndex=bulletMouldIndex;
				t.aimMouldIndex=aimMouldIndex;
				t.effectMouldIndex=effectMouldIndex;
				t.accOfGravity=acc;
				t.dropTime=dropTime;
				t.waitDelayTime=waitDelayTime;//等待延时
				t.minZ=minZ;
				t.maxZ=maxZ;
				// This maps a fraction f onto the road as min+f*(max-min). With a road from -3 to
				// 5 and f=0.25, minX is -3+0.25*8=-1. The road values are read now, so a cached
				// entry keeps them.
				t.minX=playerManagerScript.getRoadScopeMin()+minX*(playerManagerScript.getRoadScopeMax()-playerManagerScript.getRoadScopeMin());
				t.maxX=playerManagerScript.getRoadScopeMin()+maxX*(playerManagerScript.getRoadScopeMax()-playerManagerScript.getRoadScopeMin());
				tempMan.bulletList.Add(t);
			}
		}
		else if(type.CompareTo("hxb")==0)
		{
			// The flat fields arr[1] to arr[6] hold the prefab name, then five floats.
			EnemyBulletHxbManager tempMan=new EnemyBulletHxbManager();
			temp.father=tempMan;
			string s1=arr[1];
			string s2=arr[2];
			string s3=arr[3];
			string s4=arr[4];
			
			string s5=arr[5];
			string s6=arr[6];
			tempMan.bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s1);
			tempMan.oneCycleTime=float.Parse(s2,CultureInfo.InvariantCulture);
			tempMan.beginAngleMin=float.Parse(s3,CultureInfo.InvariantCulture);
			tempMan.beginAngleMax=float.Parse(s4,CultureInfo.InvariantCulture);
			tempMan.rotateSpeedUp=float.Parse(s5,CultureInfo.InvariantCulture);
			tempMan.rotateSpeedDown=float.Parse(s6,CultureInfo.InvariantCulture);
		}
		
		else if(type.CompareTo("pwxB")==0)
		{
			// Groups of eight start at arr[2+i*8]; the third field of each group is resolved as an
			// effect rather than a bullet.
			EnemyBulletPwxBManager tempMan=new EnemyBulletPwxBManager();
			temp.father=tempMan;
			int num =int.Parse(arr[1]);
			tempMan.bulletList=new List<EnemyBulletPwxB>();
			for(int i=0;i<num;i++)
			{
				string s1=arr[2+i*8];
				string s2=arr[3+i*8];
				string s3=arr[4+i*8];
				string s4=arr[5+i*8];
				string s5=arr[6+i*8];
				string s6=arr[7+i*8];
				string s7=arr[8+i*8];
				string s8=arr[9+i*8];
				
				EnemyBulletPwxB t=new EnemyBulletPwxB();
				
				t.bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s1);
				t.aimMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s2);
				t.effectMouldIndex=GameEffectCreator.Static.addEffectPerfabAndGetBulletIndex(s3);
				t.minAngle=float.Parse(s4,CultureInfo.InvariantCulture);
				t.maxAngle=float.Parse(s5,CultureInfo.InvariantCulture);
				t.accOfGravity=float.Parse(s6,CultureInfo.InvariantCulture);
				t.bulletAliveTime=float.Parse(s7,CultureInfo.InvariantCulture);
				t.delayCreateTime=float.Parse(s8,CultureInfo.InvariantCulture);
				tempMan.bulletList.Add(t);
			}
			
		}
		else if(type.CompareTo("sx")==0)
		{
			// Groups of seven start at arr[2+i*7].
			int num =int.Parse(arr[1]);
			EnemyBulletSxManager tempMan=new EnemyBulletSxManager();
			temp.father=tempMan;
			tempMan.bulletList=new List<EnemyBulletSx>();
			
			for(int i=0;i<num;i++)
			{
				string s1=arr[2+i*7];
				string s2=arr[3+i*7];
				string s3=arr[4+i*7];
				string s4=arr[5+i*7];
				string s5=arr[6+i*7];
				string s6=arr[7+i*7];
				string s7=arr[8+i*7];
				
				EnemyBulletSx t=new EnemyBulletSx();
				t.bulletMouldIndex=EnemyBulletCreator.Static.addBulletPerfabAndGetBulletIndex(s1);
				t.delayTime=float.Parse(s2,CultureInfo.InvariantCulture);
				t.angleChangeSpeed=float.Parse(s3,CultureInfo.InvariantCulture);
				t.offsetDis=float.Parse(s4,CultureInfo.InvariantCulture);
				t.angleMin=float.Parse(s5,CultureInfo.InvariantCulture);
				t.angleMax=float.Parse(s6,CultureInfo.InvariantCulture);
				t.moveSpeed=float.Parse(s7,CultureInfo.InvariantCulture);
				tempMan.bulletList.Add(t);

			}
		}
		// Reached only if no parse threw, and it runs even when type matched no branch.
		bulletList.Add (temp);
		return bulletList.Count - 1;
	}
}
