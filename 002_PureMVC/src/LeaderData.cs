/// <summary>
/// One row of the leader configuration. The public fields hold the raw values, and Init derives the
/// read-only properties from them. Init turns the comma-separated skill list into an int array. It
/// also passes each integer stat, with 10000, to GlobalFunctions.GetProportion and stores the float
/// result.
/// </summary>
public class LeaderData : BaseConfig
{
	public int Id;

	public int mainId;  		//主Id 
	public int jobType; 		//角色类型
	public int Lv;      		//等级
	public string name;			//角色名字
	public string icon;			//头像
	public string scriptmodel;	//模型
	public string model;		//模型（小）
	public string hangingpoint;	//模型挂点
	public int speed;			//跑速(旧)
	public int highly;			//跳跃
	public int start;			//启动(花样)
	public int fly;				//飘(核心)
	public int deadfly;
	public int gold;
	public int performance;
	public int unlock;			//解锁类型
	public string text;			//解锁描述
	public string image;		//图片
	public string skills;		//技能 ，分隔
	public string note;			//备注
	public int moneytype;	//升级材料
	public int moneynum;	//升级材料数量 
	public int MaxStart;	//最大属性
	public int MaxFly;
	public int MaxDeadfly;
	public string UnlockDes;	//解锁描述
	public int Unlockunm;	//解锁数值
    public string head;
    public string hand;
    public string foot;
    public int isnew;//0代表正常 1代表未解锁时不显示在解锁列表里
    public int payId;//支付表里的id

	public LeaderData()
	{
	}
		
	/// <summary>
	/// Call after the fields are filled. Until then GetSkills is null and every ratio property
	/// reads 0. Calling it again just recomputes the same values.
	/// </summary>
	public void Init()
	{
		GetSkills = GlobalTools.strToIntArray (skills,',');
		GetStart = GlobalFunctions.GetProportion (start, 10000);
		GetSpeed = GlobalFunctions.GetProportion (speed, 10000);
		Gethighly = GlobalFunctions.GetProportion (highly, 10000);
		Getfly = GlobalFunctions.GetProportion (fly, 10000);
		Getdeadfly = GlobalFunctions.GetProportion (deadfly, 10000);
		Getgold = GlobalFunctions.GetProportion (gold, 10000);
		Getperformance = GlobalFunctions.GetProportion (performance, 10000);
	}

	/// <summary>
	/// Set only by Init. The private setters stop other classes from changing the parsed values.
	/// </summary>
	public int[] GetSkills
	{
		get;
		private set;
	}

	public float Getperformance
	{
		get;
		private set;
	}
	public float Getgold
	{
		get;
		private set;
	}
	public float Getdeadfly
	{
		get;
		private set;
	}
	public float Getfly
	{
		get;
		private set;
	}
	public float Gethighly
	{
		get;
		private set;
	}
	public float GetSpeed
	{
		get;
		private set;
	}
	public float GetStart
	{
		get;
		private set;
	}
}
