/*
 * Converts a list of Model41A rows into two result lists: transverse records built from R_plan,
 * Sopraelev, Sv_plan and their text markers, and longitudinal records built from Prog, R_alt,
 * Sv_alt and Pend_livelletta. Convert stores the input in the ml field, which both private passes
 * read, then runs the transverse pass and the longitudinal pass in that order. Each pass clears
 * its own list first, so the public lists hold only the latest conversion. Notes about rows that
 * need checking are appended to MsgErr across calls, and the return value reports only on the
 * longitudinal pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace FenneVio
{
    public class GEO_Data
    {
        /// <summary>
        /// Starts with a heading text, and each noted row appends one line ending in \r\n. A null
        /// input replaces the whole text instead of appending to it.
        /// </summary>
        public string MsgErr { get; set; } = "Errori";
        /// <summary>
        /// Returns the same list instance that Trasversali clears and refills, so a caller holding
        /// it sees its contents change on the next Convert.
        /// </summary>
        public List<GEO_Trasversale> Trasversale { get { return _GEO_Trasversale; } }
        public List<GEO_Longitudinale> Longitudinale { get { return _GEO_Longitudinale; } }
        List<GEO_Trasversale> _GEO_Trasversale = new List<GEO_Trasversale>();
        List<GEO_Longitudinale> _GEO_Longitudinale = new List<GEO_Longitudinale>();

        /// <summary>
        /// Input of the last Convert call. Both passes read it, so it must be set before they run.
        /// </summary>
        BindingList<Model41A> ml;

        /// <summary>
        /// Conversione
        /// </summary>
        /// <returns>-1 se errori</returns>
        public int Convert(BindingList<Model41A> m41A)
        {
            int ret = 0;
            ml = m41A;

            // A null input runs neither pass, so both lists keep the records from the previous
            // call.
            if (ml == null) {
                MsgErr = $"Conversione non riuscita";
                return -1; }

            // The count of transverse records is discarded. The result is -1 for null input,
            // otherwise the weighted 'pfa' count from Longitudinali: for example, one flat 'pfa'
            // row plus one sloped one gives 1 + 2 = 3.
            Trasversali();
            ret = Longitudinali();

            return ret;
        }

        /// <summary>
        /// Adds at most one transverse record per row, choosing the values and codes by R_plan, the
        /// 'rp'/'rg' markers and the sign of Sopraelev. It returns how many records it added.
        /// </summary>
        private int Trasversali()
        {
            int res = 0;
            _GEO_Trasversale.Clear();

            foreach (var s in ml)
            {
                // Every row with R_plan below 1 gets a record. Rows at 1 or above go through the
                // Rotaia_sopraelev tests below.
                if (s.R_plan < 1)
                {
                    var GEO_T = new GEO_Trasversale();
                    GEO_T.Progressiva = s.Prog;

                    // ToLower throws on a null PN_plan or Rotaia_sopraelev, so every row must
                    // carry non-null strings.
                    if (s.PN_plan.ToLower().Contains("rp"))
                    {
                        // An 'rp' row copies Sv_plan into both R_LP and S_LP instead of using the
                        // radius.
                        GEO_T.R_LP = s.Sv_plan;
                        GEO_T.S_LP = s.Sv_plan;
                        GEO_T.Codice_All = 1;
                        GEO_T.Codice_Sopraelev = 107;

                        MsgErr += $"Trovato un 'rp' al progressivo: {s.Prog}\r\n";
                    }
                    else
                    {
                        // Both the radius and Sopraelev are negated here; for example, R_plan 0.5
                        // gives R_LP -0.5. The later branches negate R_plan but keep the sign of
                        // Sopraelev.
                        GEO_T.R_LP = -s.R_plan;
                        if (s.Sopraelev != 0)
                            GEO_T.S_LP = -s.Sopraelev/1000;
                        else
                            GEO_T.S_LP = 0;
                        GEO_T.Codice_Sopraelev = 100;
                    }

                    res++;
                    _GEO_Trasversale.Add(GEO_T);
                }
                else
                {
                    if (s.R_plan <= 0)
                        MsgErr += $"Raggio: {s.R_plan}, alla prog.: {s.Prog}\r\n";

                    // This writes back into the caller's row: an empty PN_plan sets its Sv_plan to
                    // zero, and the Sv_plan >= 0 test further down then sees that zero.
                    if (s.PN_plan == "")
                        s.Sv_plan = 0;

                    if (s.Rotaia_sopraelev.ToLower().Contains("dx")) //sopraelevazione a DX
                    {
                        if (s.Sopraelev != 0)
                        {
                            var GEO_T = new GEO_Trasversale();
                            GEO_T.Progressiva = s.Prog;
                            GEO_T.R_LP = -s.R_plan;
                            GEO_T.S_LP = s.Sopraelev/1000;
                            GEO_T.Codice_Sopraelev = 107;
                            res++;
                            _GEO_Trasversale.Add(GEO_T);
                        }
                        else
                        {

                            // Sopraelev is zero here, so S_LP comes out zero. Codice_Sopraelev is
                            // set only when Rotaia_sopraelev also contains 'rg' or 'rp'.
                            var GEO_T = new GEO_Trasversale();
                            GEO_T.Progressiva = s.Prog;
                            GEO_T.R_LP = -s.R_plan;
                            GEO_T.S_LP = s.Sopraelev / 1000;
                            if (s.Rotaia_sopraelev.ToLower().Contains("rg") == true || s.Rotaia_sopraelev.ToLower().Contains("rp") == true)
                            {
                                GEO_T.Codice_Sopraelev = 107;
                                MsgErr += $"Trovato un 'rg' al progressivo: {s.Prog}\r\n";
                            }
                            res++;
                            _GEO_Trasversale.Add(GEO_T);
                        }
                    }
                    else if (s.Rotaia_sopraelev.ToLower().Contains("-1"))
                    {
                        // A row marked '-1' gets only a message and no record, so there can be
                        // fewer records than rows.
                        MsgErr += $"Trovato un sopraelevazione indefinita -1 alla prog.: {s.Prog}\r\n";
                    }
                    else
                    {
                        //richiede più attenzione per il -
                        if (s.Sopraelev > 0)
                        {
                            // A positive Sopraelev gives a record with no Codice_Sopraelev or
                            // Codice_All assigned.
                            var GEO_T = new GEO_Trasversale();
                            GEO_T.Progressiva = s.Prog;
                            GEO_T.R_LP = -s.R_plan;
                            GEO_T.S_LP = s.Sopraelev/1000;
                            res++;
                            _GEO_Trasversale.Add(GEO_T);
                        }
                        else if (s.Sv_plan >= 0)
                        {
                            // Reached when Sopraelev is zero or negative and Sv_plan is not
                            // negative. This includes every row whose empty PN_plan zeroed Sv_plan
                            // above.
                            var GEO_T = new GEO_Trasversale();
                            GEO_T.Progressiva = s.Prog;

                            if (s.PN_plan.ToLower().Contains("rg") == true || s.PN_plan.ToLower().Contains("rp") == true)
                            {
                                GEO_T.R_LP = s.Sv_plan;
                                GEO_T.S_LP = s.Sv_plan;
                                GEO_T.Codice_All = 1;
                                GEO_T.Codice_Sopraelev = 107;

                                MsgErr += $"Trovato un 'rg' al progressivo: {s.Prog}\r\n";
                            }
                            else
                            {
                                // Without 'rg' or 'rp', R_LP takes Sv_plan, S_LP stays unassigned
                                // and the code is forced to 120, with a message asking for a
                                // check.
                                GEO_T.R_LP = s.Sv_plan;
                                GEO_T.Codice_Sopraelev = 120;
                                MsgErr += $"Trovato un 'rg' al progressivo: {s.Prog}. Forzato a 120, verificare!!!\r\n";
                            }

                            res++;
                            _GEO_Trasversale.Add(GEO_T);
                        }
                        else
                        {
                            // Sv_plan is negative here. A non-zero Sopraelev, which can only be
                            // negative at this point, gives code 120 and Codice_All 1, while a
                            // zero one gives a plain record.
                            if (s.Sopraelev != 0)
                            {
                                var GEO_T = new GEO_Trasversale();
                                GEO_T.Progressiva = s.Prog;
                                GEO_T.R_LP = -s.R_plan;
                                if (s.Sopraelev != 0)
                                    GEO_T.S_LP = s.Sopraelev / 1000;
                                else
                                    GEO_T.S_LP = 0;
                                GEO_T.Codice_All = 1;
                                GEO_T.Codice_Sopraelev = 120;
                                res++;
                                _GEO_Trasversale.Add(GEO_T);
                            }
                            else
                            {
                                var GEO_T = new GEO_Trasversale();
                                GEO_T.Progressiva = s.Prog;
                                GEO_T.R_LP = -s.R_plan;
                                GEO_T.S_LP = s.Sopraelev / 1000;
                                res++;
                                _GEO_Trasversale.Add(GEO_T);
                            }
                        }
                    }
                }
            }

            return res;
        }

        /// <summary>
        /// Walks the rows once, keeping in gl the last record added so that a later sloped row can
        /// reshape it. It returns 1 for each 'pfa' on a flat row plus 2 for each 'pfa' on a sloped
        /// row.
        /// </summary>
        private int Longitudinali()
        {
            // Each row adds one new GEO_Longitudinale; a sloped row after a point without "pf"
            // also moves the previous record to its midpoint.
            int ret = 0;
            // Stays true only until the first record is added. Because of this, gl is never null
            // when the midpoint step below runs.
            Boolean prima = true;
            bool pendStart = false;
            // Set when a row's PN_alt lacks 'pf', cleared by 'pf' without 'pfa', and left
            // unchanged by 'pfa'. It decides whether the next sloped row reshapes the previous
            // record.
            bool pending_zero = false;
            GEO_Longitudinale gl = null;
            _GEO_Longitudinale.Clear();

            foreach (var s in ml)
            {
                if (s.Pend_livelletta == 0)
                {
                    // A new record starts on the first row, or after a point whose PN_alt contains
                    // "pf" but not "pfa". Otherwise the row still gets a record of its own.
                    if (prima == true || pending_zero == false)
                    {
                        gl = new GEO_Longitudinale();

                        gl.Progressiva = s.Prog;
                        gl.R_Verticale = -s.R_alt;
                        gl.Lunghezza = s.Sv_alt;
                        gl.Pendenza = 0;
                        gl.Codice_Livello = 1;
                        _GEO_Longitudinale.Add(gl);
                        prima = false;
                    }
                    else
                    {
                        // Differs from the branch above only in leaving Pendenza unassigned.
                        gl = new GEO_Longitudinale();
                        gl.Progressiva = s.Prog;
                        gl.R_Verticale = -s.R_alt;
                        gl.Lunghezza = s.Sv_alt;
                        gl.Codice_Livello = 1;
                        _GEO_Longitudinale.Add(gl);
                    }


                    if (s.PN_alt.ToLower().Contains("pf") == true)
                    {
                        if (s.PN_alt.ToLower().Contains("pfa") == true)
                        {
                            MsgErr += $"Trovato un 'pfa' al progressivo: {s.Prog}\r\n";
                            ret += 1;
                        }
                        else
                            pending_zero = false;
                    }
                    else
                        pending_zero = true;


                    if (s.Pend_livelletta != 0 && pendStart == false)
                        pendStart = true;
                    else
                        pendStart = false;
                }
                else
                {
                    var nuovo = false;
                    // A new record is started without touching the previous one on the first row
                    // or when pending_zero is clear. Otherwise the previous record is reshaped
                    // before this row gets its own.
                    if ((prima == true) || (pending_zero == false))
                    {
                        nuovo = true;
                    }

                    if (nuovo == true)
                    {
                        gl = new GEO_Longitudinale();
                        gl.Progressiva = s.Prog;
                        _GEO_Longitudinale.Add(gl);
                        prima = false;
                    }

                    if (nuovo == false)
                    {
                        // The current record, already in the list, moves to the midpoint between
                        // its start and this row. For example, with Progressiva 100 and Prog 140,
                        // Lunghezza becomes 20 and Progressiva becomes 120. This row then starts a
                        // record of its own, so those values stay.
                        gl.Lunghezza = (s.Prog - gl.Progressiva) / 2;
                        gl.Progressiva = gl.Progressiva + gl.Lunghezza;
                        gl = new GEO_Longitudinale();
                        gl.Progressiva = s.Prog;
                        _GEO_Longitudinale.Add(gl);
                    }

                    // The row's own record, added once above, takes its slope values.
                    gl.R_Verticale = -s.R_alt;
                    gl.Lunghezza = s.Sv_alt;
                    gl.Pendenza = s.Pend_livelletta;
                    // Sloped records carry Codice_Livello -1, while flat ones carry 1.
                    gl.Codice_Livello = -1;


                    if (s.PN_alt.ToLower().Contains("pf") == true)
                    {
                        if (s.PN_alt.ToLower().Contains("pfa") == true)
                        {
                            MsgErr += $"Trovato un 'pfa' al progressivo: {s.Prog}\r\n";
                            // The same marker counts 2 on a sloped row, so the returned total
                            // separates the two cases only by weight.
                            ret += 2;
                        }
                        else
                            pending_zero = false;
                    }
                    else
                        pending_zero = true;

                    if (s.Pend_livelletta != 0)
                        pendStart = true;
                    else
                        pendStart = false;
                }
            }

            return ret;
        }
    }
}
