/// <summary>
/// Plain data rows for config tables: public text entries, numeric public values, tips and pay
/// items, each keyed by an int id. PayData turns its integer value into a float price through
/// GlobalFunctions.GetProportion with 10.
/// </summary>
public class PublicTextData:BaseConfig
{
    public int id;
    public int type;
    public string val;

    public PublicTextData()
    {
    }

    public void Init()
    {
        
    }
}

public class PublicData
{
	public int id;
	public float value;
	public string desc;


	public PublicData ()
	{
	}
}

public class TipData
{	
	public int id;
	public string desc;

	public TipData ()
	{
	}
}

public class PayData
{
    public int id;
    public string paycode;
    public string name;
    public int value;
    public int type;
    public int typeParam;
    public string note;

    public PayData()
    {
    }

    public float GetPrice
    {
        get {
            return GlobalFunctions.GetProportion(value, 10);
        }
    }
}
