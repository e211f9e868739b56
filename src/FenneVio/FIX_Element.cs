namespace FenneVio;

/// <summary>
/// One line of the FIX report: the theoretical values come from a 44 row, the reference and
/// measured values stay 0, and each *_r_t is the measured value less the theoretical one.
/// </summary>
public class FIX_Element
{
	public double progressiva { get; set; }

	public string nomePF { get; set; }

	/// <summary>
	/// 1 for a "VALIDA" point, 0 for a "MARKER".
	/// </summary>
	public int attivo { get; set; }

	public double rif_do { get; set; }

	public double rif_Ho { get; set; }

	public double riservato { get; set; }

	public double do_teorico { get; set; }

	public double do_reale { get; set; }

	public double do_r_t { get; set; }

	public double Ho_teorico { get; set; }

	public double Ho_reale { get; set; }

	public double Ho_r_t { get; set; }

	public double s_teorico { get; set; }

	public double s_reale { get; set; }

	public double s_r_t { get; set; }

	/// <summary>
	/// Distance from the previous point, 0 on the first.
	/// </summary>
	public double dpali_teorico { get; set; }

	public double dpali_reale { get; set; }

	public double dpali_r_t { get; set; }
}
