/*
 * Holds three double values and two int codes, each exposed by a property that stores and returns
 * its backing field unchanged, with no validation or derived values.
 */
namespace FenneVio;

public class GEO_Trasversale
{
	private double progressiva;

	private double rLP;

	private double sLP;

	private int codiceAll;

	private int codiceSopraelev;

	public double Progressiva
	{
		get
		{
			return progressiva;
		}
		set
		{
			progressiva = value;
		}
	}

	public double R_LP
	{
		get
		{
			return rLP;
		}
		set
		{
			rLP = value;
		}
	}

	public double S_LP
	{
		get
		{
			return sLP;
		}
		set
		{
			sLP = value;
		}
	}

	public int Codice_All
	{
		get
		{
			return codiceAll;
		}
		set
		{
			codiceAll = value;
		}
	}

	public int Codice_Sopraelev
	{
		get
		{
			return codiceSopraelev;
		}
		set
		{
			codiceSopraelev = value;
		}
	}
}
