using System.Collections.Generic;
using System.ComponentModel;

namespace FenneVio
{
    /// <summary>
    /// Holds the FIX report lines built from a list of Model42C rows. Each Convert call clears and
    /// refills the same list instance.
    /// </summary>
    public class FIX_Data
    {
        public List<FIX_Element> Fix_list { get { return _Fix_list; } }
        List<FIX_Element> _Fix_list = new List<FIX_Element>();

        /// <summary>
        /// Conversione: one element per row, in input order.
        /// </summary>
        public void Convert(BindingList<Model42C> m42C)
        {
            _Fix_list.Clear();
            Model42C prev = null;

            foreach (var s in m42C)
            {
                var fe = new FIX_Element();
                fe.progressiva = s.Prog;
                fe.nomePF = s.NomePF;
                fe.attivo = s.PosPF == "VALIDA" ? 1 : 0;
                fe.do_teorico = s.DistH;
                fe.Ho_teorico = s.DistV;
                fe.s_teorico = s.Sopraelev;
                fe.dpali_teorico = prev == null ? 0 : s.Prog - prev.Prog;

                // The sheet holds no measured values, so each *_reale stays 0.
                fe.do_r_t = fe.do_reale - fe.do_teorico;
                fe.Ho_r_t = fe.Ho_reale - fe.Ho_teorico;
                fe.s_r_t = fe.s_reale - fe.s_teorico;
                fe.dpali_r_t = fe.dpali_reale - fe.dpali_teorico;

                _Fix_list.Add(fe);
                prev = s;
            }
        }
    }
}
