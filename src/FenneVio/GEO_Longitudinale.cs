/*
 * Holds four double values and one int code, each exposed by a property that stores and returns
 * its backing field unchanged.
 */
namespace FenneVio;

public class GEO_Longitudinale
{
	private double progressiva;

	private double rVerticale;

	private double lunghezza;

	private double pendenza;

	private int codiceLivello;

	/// <summary>
	/// Setters do no checks, so zero, negative or NaN values are kept as given, and a new instance
	/// starts with every field at zero.
	/// </summary>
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

	public double R_Verticale
	{
		get
		{
			return rVerticale;
		}
		set
		{
			rVerticale = value;
		}
	}

	public double Lunghezza
	{
		get
		{
			return lunghezza;
		}
		set
		{
			lunghezza = value;
		}
	}

	public double Pendenza
	{
		get
		{
			return pendenza;
		}
		set
		{
			pendenza = value;
		}
	}

	public int Codice_Livello
	{
		get
		{
			return codiceLivello;
		}
		set
		{
			codiceLivello = value;
		}
	}
}
