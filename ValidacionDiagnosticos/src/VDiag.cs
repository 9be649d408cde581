/*
 * Checks the diagnosis fields of one discharge record, read from the current row of an ODBC
 * reader, against code tables loaded from the database and against hard-coded code rules, and
 * returns one VDiag per finding. Inicializar must run first: it fills seven static DataTables for
 * one periodo, and Evaluar reads from them for every record. Evaluar checks DIAG1 against sex, age
 * type, age amount and length of stay, then DIAG2 as external cause, then DIAG3 to DIAG11,
 * duplicates across DIAG1 to DIAG11 and the discharge condition. The periodo argument decides
 * which rule groups run. The returned list can also hold passing entries with Correcto true, so
 * callers must filter on Correcto.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Odbc;
using System.Text.RegularExpressions;

namespace ValidacionDiagnosticos
{
    /// <summary>
    /// Each instance is a single check result. Instances are created only inside this class through
    /// the private constructor, either by Evaluar directly or by its two helpers.
    /// </summary>
    public class VDiag
    {
        /// <summary>
        /// The seven tables below are static and shared by every call and every thread. Inicializar
        /// replaces all of them together. This one holds TBL_DIAGPRINC codes with ES_DIAG_PRINCIPAL
        /// = -1, and before 2018 a DIAG1 that is absent from it gets DPMD.
        /// </summary>
        private static DataTable diagprinc;
        /// <summary>
        /// Holds codes flagged with DIAG_PERMITIDO = -1. Before 2018 a DIAG1 found here gets DPNP,
        /// so presence here is what fails.
        /// </summary>
        private static DataTable diaginva;
        /// <summary>
        /// Holds codes with DIAG_NO_CORRESPONDE = 1. Before 2018 a DIAG1 found here gets DPNC.
        /// </summary>
        private static DataTable diagnoco;
        /// <summary>
        /// Holds codes with DIAG_POCO_PROBABLE = 1. Before 2018 a DIAG1 found here gets DPPP.
        /// </summary>
        private static DataTable diagpp;
        /// <summary>
        /// Holds TBL_DIAGPRINC codes between S000 and T983. When DIAG1 is in this set, DIAG2
        /// becomes required and must be a listed external cause. This applies in every periodo.
        /// </summary>
        private static DataTable diagce;
        /// <summary>
        /// Holds TBL_CAUSAEXTERNA codes. DIAG2 is looked up here.
        /// </summary>
        private static DataTable ce;
        /// <summary>
        /// Holds TBL_DIAGNOSTICO codes. getOtroDiagRes looks up DIAG3 to DIAG11 here, which happens
        /// only before 2018.
        /// </summary>
        private static DataTable alldiags;

        /// <summary>
        /// These are reader column names, and they are also used as Campo values. Evaluar and
        /// getDiagDuplicado also build the same names with the "DIAG{0}" format, so changing a
        /// constant here does not change those loops.
        /// </summary>
        private const string DIAG1 = "DIAG1";
        private const string DIAG2 = "DIAG2";
        private const string DIAG3 = "DIAG3";
        private const string DIAG4 = "DIAG4";
        private const string DIAG5 = "DIAG5";
        private const string DIAG6 = "DIAG6";
        private const string DIAG7 = "DIAG7";
        private const string DIAG8 = "DIAG8";
        private const string DIAG9 = "DIAG9";
        private const string DIAG10 = "DIAG10";
        private const string DIAG11 = "DIAG11";

        private static readonly string[] arr_dest = { "Z005", "Z030", "Z031", "Z032", "Z033", "Z034", "Z035", "Z036", "Z038", "Z039", "Z040", "", "Z041", "Z042", "Z043", "Z044", "Z045", "Z046", "Z048", "Z049", "Z080", "Z081", "Z082", "Z087", "Z088", "Z089", "Z090", "Z091", "Z092", "Z093", "Z094", "Z097", "Z098", "Z099", "Z120", "Z121", "Z122", "Z123", "Z124", "Z125", "Z126", "Z128", "Z129", "Z130", "Z131", "Z132", "Z133", "Z134", "Z135", "Z136", "Z137", "Z138", "Z139", "Z200", "Z201", "Z202", "Z203", "Z204", "Z205", "Z206", "Z207", "Z208", "Z209", "Z21X", "Z290", "Z291", "Z292", "Z298", "Z299", "Z302", "Z303", "Z310", "Z311", "Z312", "Z313", "Z314", "Z315", "Z316", "Z318", "Z319", "Z350", "Z351", "Z352", "Z353", "Z354", "Z355", "Z356", "Z357", "Z358", "Z359", "Z610", "Z611", "Z612", "Z613", "Z614", "Z615", "Z616", "Z617", "Z618", "Z619", "Z641" };

        /// <summary>
        /// False marks a failed check. True appears only on the filler entries from getOtroDiagRes
        /// and getDiagDuplicado, which carry an empty Campo and Mensaje.
        /// </summary>
        public bool Correcto { get; set; }
        /// <summary>
        /// Holds the column the result refers to, such as DIAG1, DIAG2, T_DIAG1, T_DIAG2 or
        /// COND_EGR, or DIAGn for the other fields.
        /// </summary>
        public string Campo { get; set; }
        /// <summary>
        /// Holds either one of the constants below or a literal message written inline in Evaluar
        /// or getDiagDuplicado.
        /// </summary>
        public string Mensaje { get; set; }

        /// <summary>
        /// DPSD and DPCC come from the DIAG1 length test. DPMD, DPNP, DPNC and DPPP come from the
        /// pre-2018 table lookups. CE* are for DIAG2 and OD* for DIAG3 to DIAG11.
        /// </summary>
        private const string DPMD = "DIAGNOSTICO PRINCIPAL MAL DIGITADO";
        private const string DPCC = "DIAGNOSTICO PRINCIPAL NO TIENE CUATRO CARACTERES";
        private const string DPSD = "DIAGNOSTICO PRINCIPAL SIN DATO";
        private const string DPNP = "DIAGNOSTICO PRINCIPAL VALOR NO PERMITIDO VERIFICAR";
        private const string DPNC = "DIAGNOSTICOS NO CORRESPONDEN A DIAGNOSTICO PRINCIPAL";
        private const string DPPP = "CODIFICACION DE DIAGNOSTICO PRINCIPAL POCO PROBABLE";
        private const string CEMD = "CAUSA EXTERNA MAL DIGITADO";
        private const string CECC = "CAUSA EXTERNA NO TIENE CUATRO CARACTERES";
        private const string CEDD = "CAUSA EXTERNA (DIAG2) SIN DATO";
        private const string CESD = "CAUSA EXTERNA SIN DATO";
        private const string ODMD = "OTROS DIAGNOSTICO MAL DIGITADO";
        private const string ODCC = "OTROS DIAGNOSTICO NO TIENE CUATRO CARACTERES";

        /// <summary>
        /// Runs seven queries on con and overwrites every static table. Evaluar calls diagce.Select
        /// for every record, so Evaluar throws a NullReferenceException if this has not run. The
        /// tables keep the periodo given here, while Evaluar's own periodo argument only chooses
        /// which rules run.
        /// </summary>
        public static void Inicializar(int periodo, OdbcConnection con)
        {
            diagprinc   = getDataTable(con, 1, periodo);
            diaginva    = getDataTable(con, 2, periodo);
            diagnoco    = getDataTable(con, 3, periodo);
            diagpp      = getDataTable(con, 4, periodo);
            diagce      = getDataTable(con, 5, periodo);
            ce          = getDataTable(con, 6, periodo);
            // Option 0 has no case of its own and falls to the default branch, which reads
            // TBL_DIAGNOSTICO.
            alldiags    = getDataTable(con, 0, periodo);
        }

        /// <summary>
        /// Reads the row the reader is currently positioned on, so the caller advances it with Read
        /// before each call. Findings are appended in the order the checks run. Each rule is an
        /// independent if, so one code can collect several messages. Rules depend on periodo:
        /// before 2018 the table and annex checks, before 2017 some primary-coding bans, exactly
        /// 2017 the FONASA fee check, and after 2024 the SEXO_BIOLOGICO column.
        /// </summary>
        public static List<VDiag> Evaluar(OdbcDataReader rdr, int periodo)
        {
            List<VDiag> resList = new List<VDiag>();
            // Convert.ToString turns DBNull into an empty string, so a null diagnosis is treated
            // as empty. Trimming removes padding before the length tests and the lookups.
            string d1   = Convert.ToString(getValue(rdr, DIAG1)).Trim();
            string d2   = Convert.ToString(getValue(rdr, DIAG2)).Trim();
            // Convert.ToInt32 throws InvalidCastException on DBNull, so these five columns must
            // hold numbers for every record, even when DIAG1 is bad. For example, periodo 2025
            // reads SEXO_BIOLOGICO and periodo 2024 reads SEXO.
            int sexo    = Convert.ToInt32(getValue(rdr, periodo > 2024 ? "SEXO_BIOLOGICO" : "SEXO"));
            int te      = Convert.ToInt32(getValue(rdr, "TIPO_EDAD"));
            int ecant   = Convert.ToInt32(getValue(rdr, "EDAD_CANT"));
            int dias    = Convert.ToInt32(getValue(rdr, "DIAS_ESTAD"));
            int cegr    = Convert.ToInt32(getValue(rdr, "COND_EGR"));

            // Any DIAG1 that is not exactly four characters gets a single message and skips every
            // code rule below. For example, "" gives DPSD and "J18" gives DPCC. Inside the else
            // branch the code has four characters, so every four-character pattern can only match
            // the whole code.
            if(d1.Length != 4)
            {
                resList.Add(new VDiag(false, DIAG1, d1.Length == 0 ? DPSD : DPCC));
            }
            else
            {
                //1) Diagnóstico principal mal digitado
                if(periodo < 2018)
                {
                    // Doubling single quotes keeps the DataTable filter expression well formed.
                    // The four lookups are independent, so one code can fail several of them at
                    // once.
                    if (diagprinc.Select(string.Format("CODIGO = '{0}'", d1.Replace("'", "''"))).Length == 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, VDiag.DPMD));
                    }
                    //2) Diagnóstico principal = 'NP'
                    if (diaginva.Select(string.Format("CODIGO = '{0}'", d1.Replace("'", "''"))).Length != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, VDiag.DPNP));
                    }
                    //3) Codificación de diagnóstico principal "poco probable"
                    if (diagpp.Select(string.Format("CODIGO = '{0}'", d1.Replace("'", "''"))).Length != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, VDiag.DPPP));
                    }
                    //4) Diagnóstico no corresponde a diagnostico principal
                    if (diagnoco.Select(string.Format("CODIGO = '{0}'", d1.Replace("'", "''"))).Length != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, VDiag.DPNC));
                    }
                }

                //5) Diagnóstico improbable
                if (Regex.Matches(d1, "A00[0-9]").Count != 0)
                {
                    // Regex.Matches is unanchored, but d1 has exactly four characters here. For
                    // example, A001 matches A00[0-9], while A00X does not, because X is outside
                    // [0-9].
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, COLERA."));
                }
                if (Regex.Matches(d1, "A20[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, PESTE."));
                }
                if (Regex.Matches(d1, "A21[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, TULAREMIA."));
                }
                if (Regex.Matches(d1, "A24[0-4]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, MUERMO Y MELIOIDOSIS."));
                }
                if (Regex.Matches(d1, "A30[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, LEPRA (ENFERMEDAD DE HANSEN)."));
                }
                if (Regex.Matches(d1, "A36[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, DIFTERIA."));
                }
                // The fourth position also accepts X, so A75X and A799 both match, covering A75
                // through A79.
                if (Regex.Matches(d1, "A7[5-9][0-9X]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, RICKETTSIOSIS."));
                }
                if (Regex.Matches(d1, "A80[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, POLIOMIELITIS AGUDA."));
                }
                if (Regex.Matches(d1, "A82[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, RABIA."));
                }
                // Uses an exact comparison. Unlike the neighbouring REVISAR messages, this one is
                // worded as an error.
                if (d1.Equals("B03X"))
                {
                    resList.Add(new VDiag(false, DIAG1, "ERROR EN DIAG 1, VIRUELA"));
                }
                if (Regex.Matches(d1, "B05[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, SARAMPIÓN."));
                }
                if (d1.Equals("B72X"))
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, DRACONTIASIS."));
                }
                if (d1.Equals("B73X"))
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, ONCOCERCOSIS."));
                }
                if (Regex.Matches(d1, "B74[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, FILARIASIS."));
                }
                // Matches B95 to B97 with any digit or X, plus B980 and B981, and the && makes it
                // count only before 2017. For example, B961 is flagged in 2016 and passes in 2017.
                if (Regex.Matches(d1, "B9[5-7][0-9X]|B98[01]").Count != 0 && periodo<2017)
                {
                    resList.Add(new VDiag(false, DIAG1, "ERROR EN DIAG 1, CÓDIGO NO PERMITIDO EN CODIFICACIÓN PRIMARIA."));
                }
                if (Regex.Matches(d1, "B76[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, ANQUILOSTOMIASIS Y NECATORIASIS."));
                }
                if (Regex.Matches(d1, "B83[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, HELMINTIASIS."));
                }
                // Applies only before 2017, like the P95X rule below.
                if (Regex.Matches(d1, "I46[0-9]").Count != 0 && periodo < 2017)
                {
                    resList.Add(new VDiag(false, DIAG1, "ERROR EN DIAG 1, CÓDIGO NO PERMITIDO EN CODIFICACIÓN PRIMARIA, PERMITIDO DESDE EL DIAGNOSTICO SECUNDARIO (DIAG3)."));
                }
                if (Regex.Matches(d1, "O07[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO ALTAMENTE IMPROBABLE, INTENTO FALLIDO DE ABORTO."));
                }
                if(Regex.Matches(d1, "O04[0-9]").Count != 0)
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO IMPOSIBLE, ABORTO MÉDICO."));
                }
                if(d1.Equals("P95X") && periodo<2017)
                {
                    resList.Add(new VDiag(false, DIAG1, "ERROR EN DIAG 1, CÓDIGO NO PERMITIDO EN CODIFICACIÓN PRIMARIA, PERMITIDO DESDE EL DIAGNOSTICO SECUNDARIO (DIAG3)."));
                }
                // Applies in every periodo. find compares whole strings exactly, so only a code
                // that is listed in Anexos.r218 exactly as written fires.
                if(find(Anexos.r218, d1))
                {
                    resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO PRINCIPAL."));
                }
                if (periodo == 2017)
                {
                    // Counts the FONASA fee columns that hold a delivery-type fee. Only zero
                    // versus nonzero matters for the check below.
                    int parto = 0;
                    string fonasa1 = Convert.ToString(getValue(rdr, "COD_FONASA"));
                    // Because && binds tighter than ||, a value counts either when it starts with
                    // 2004 and its remainder matches, or when it equals 2501009. For example,
                    // "2004103" becomes "103" after Replace, which matches 1[01]3, so parto rises
                    // to 1. An empty value from DBNull never counts.
                    if (fonasa1.StartsWith("2004") && Regex.Matches(fonasa1.Replace("2004", ""), "00[356]|1[01]3").Count != 0 || fonasa1.Equals("2501009")) parto++;
                    // Reads COD_FONASA2 through COD_FONASA20, which makes twenty fee columns with
                    // COD_FONASA. Each must exist in the reader, or GetOrdinal throws.
                    for(int i = 2; i <= 20; i++)
                    {
                        string fonasaN = Convert.ToString(getValue(rdr, string.Format("COD_FONASA{0}", i)));
                        if (fonasaN.StartsWith("2004") && Regex.Matches(fonasaN.Replace("2004", ""), "00[356]|1[01]3").Count != 0 || fonasaN.Equals("2501009")) parto++;
                    }
                    // Fires when any delivery fee is present and DIAG1 matches none of the listed
                    // O-code ranges. For example, O800 matches O8[0-9][0-9X] and passes, while
                    // Z370 with such a fee is flagged.
                    if(parto != 0 && Regex.Matches(d1, "O1[0-6][0-9X]|O2[4-6][0-9X]|O3[02-6][0-9X]|O4[0-68][0-9X]|O60[1-3]|O6[1-9][0-9X]|O7[0-5][0-9X]|O8[0-9][0-9X]|O9[0-2589][0-9X]").Count == 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO PRINCIPAL O ARANCEL FONASA. SI ALGÚN ARANCEL FONASA ES IGUAL A 2004003, 2004005, 2004006, 2004103, 2004113 o 2501009 DEBE TENER UN DIAGNÓSTICO PRINCIPAL DE PARTO."));
                    }
                }
                // When sexo is 1, codes whose messages concern female organs, pregnancy or
                // puerperium are flagged. When sexo is 2, codes whose messages concern male organs
                // are flagged. Any other sexo value skips both groups.
                if (sexo == 1)
                {
                    if (d1.Equals("A34X"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TÉTANOS OBSTÉTRICO."));
                    }
                    if (Regex.Matches(d1, "C5[1-8][0-9X]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TUMORES MALIGNOS DE LOS ORGANOS GENITALES FEMENINOS."));
                    }
                    if (Regex.Matches(d1, "D06[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, CARCINOMA IN SITU DEL CUELLO DEL UTERO."));
                    }
                    if (Regex.Matches(d1, "D07[0-3]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, CARCINOMA IN SITU DE OTROS ORGANOS FEMENINOS."));
                    }
                    if (Regex.Matches(d1, "D2[5-7][0-9X]|D28[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TUMORES BENIGNOS EN ORGANOS FEMENINOS."));
                    }
                    if (Regex.Matches(d1, "D39[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TUMOR DE COMPORTAMIENTO INCIERTO O DESCONOCIDO DE LOS ORGANOS GENITALES FEMENINOS."));
                    }
                    if (Regex.Matches(d1, "E28[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, DISFUNCION OVARICA."));
                    }
                    if (Regex.Matches(d1, "F53[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TRASTORNOS MENTALES Y DEL COMPORTAMIENTO ASOCIADOS CON EL PUERPERIO, NO CLASIFICADOS EN OTRA PARTE."));
                    }
                    if (Regex.Matches(d1, "M80[0-1]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, OSTEOPOROSIS POSTMENOPÁUSICA O POSTOOFORECTOMÍA, CON FRACTURA."));
                    }
                    if (Regex.Matches(d1, "M81[0-1]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, OSTEOPOROSIS POSTMENOPÁUSICA O POSTOOFORECTOMÍA, SIN FRACTURA."));
                    }
                    if (d1.Equals("M830"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, OSTEOMALACIA PUERPERAL."));
                    }
                    if (Regex.Matches(d1, "N7[0-5][0-9X]|N76[0-8]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, ENFERMEDADES INFLAMATORIAS DE LOS ORGANOS PELVICOS FEMENINOS."));
                    }
                    if (Regex.Matches(d1, "N8[0-9][0-9X]|N9[0-7][0-9X]|N98[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TRASTORNOS NO INFLAMATORIOS DE LOS ORGANOS GENITALES FEMENINOS."));
                    }
                    // Covers O000 to O89X plus O990 to O998, so O999 is not included.
                    if (Regex.Matches(d1, "O[0-8][0-9][0-9X]|O99[0-8]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, EMBARAZO, PARTO Y PUERPERIO."));
                    }
                    if (Regex.Matches(d1, "Q5[0-1][0-9X]|Q52[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, MALFORMACIONES CONGENITAS DE LOS ORGANOS GENITALES FEMENINOS."));
                    }
                    if (Regex.Matches(d1, "Q97[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, OTRAS ANOMALIAS DE LOS CROMOSOMAS SEXUALES CON FENOTIPO FEMENINO, NO CLASIFICADAS EN OTRA PARTE."));
                    }
                    if (Regex.Matches(d1, "R87[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, HALLAZGOS ANORMALES EN MUESTRAS TOMADAS DE ORGANOS GENITALES FEMENINOS."));
                    }
                    if (Regex.Matches(d1, "T19[2-3]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, CUERPO EXTRAÑO EN LAS VIAS GENITOURINARIAS FEMENINAS."));
                    }
                    if (d1.Equals("T833"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, COMPLICACION MECANICA DE DISPOSITIVO ANTICONCEPTIVO INTRAUTERINO."));
                    }
                    if (d1.Equals("Z014"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, EXAMEN GINECOLOGICO (GENERAL) (DE RUTINA)."));
                    }
                    if (d1.Equals("Z124"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, EXAMEN DE PESQUISA ESPECIAL PARA TUMOR DEL CUELLO UTERINO."));
                    }
                    if (d1.Equals("Z301"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE SEXO, INSERCION DE DISPOSITIVO ANTICONCEPTIVO (INTRAUTERINO)."));
                    }
                    if (d1.Equals("Z303"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE SEXO, EXTRACCION MENSTRUAL."));
                    }
                    if (d1.Equals("Z305"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE SEXO, SUPERVISION DEL USO DE DISPOSITIVO ANTICONCEPTIVO (INTRAUTERINO)."));
                    }
                    if (Regex.Matches(d1, "Z3[2-5][0-9X]|Z36[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN VARIABLE DIAG 1 O VARIABLE SEXO, ESTADO DE EMBARAZO."));
                    }
                }
                else if (sexo == 2)
                {
                    // This group, like the sexo 1 group, only flags codes and never checks age.
                    // The age rules follow separately.
                    if (Regex.Matches(d1, "C6[0-2][0-9X]|C63[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TUMORES MALIGNOS DE LOS ORGANOS GENITALES MASCULINOS."));
                    }
                    if (Regex.Matches(d1, "D07[4-6]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, CARCINOMA IN SITU DE OTROS ORGANOS GENITALES Y DE LOS NO ESPECIFICADOS MASCULINOS."));
                    }
                    if (Regex.Matches(d1, "D29[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TUMOR BENIGNO DE LOS ORGANOS GENITALES MASCULINOS."));
                    }
                    if (Regex.Matches(d1, "D40[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, TUMOR DE COMPORTAMIENTO INCIERTO O DESCONOCIDO DE LOS ORGANOS GENITALES MASCULINOS."));
                    }
                    // D66X and every D67 code are included here, grouped under the hereditary
                    // factor VIII and IX message.
                    if (Regex.Matches(d1, "D67[0-9X]|D66X").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, DEFICIENCIA HEREDITARIA DEL FACTOR VIII Y IX."));
                    }
                    if (Regex.Matches(d1, "E29[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, DISFUNCION TESTICULAR."));
                    }
                    if (Regex.Matches(d1, "N4[1-9][0-9X]|N50[0-9]|N40X").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, ENFERMEDADES DE LOS ORGANOS GENITALES MASCULINOS."));
                    }
                    if (Regex.Matches(d1, "Q5[3-4][0-9X]|Q55[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, MALFORMACIONES CONGÉNITAS DE LOS ORGANOS GENITALES MASCULINOS."));
                    }
                    if (Regex.Matches(d1, "Q98[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, OTRAS ANOMALIAS DE LOS CROMOSOMAS SEXUALES, CON FENOTIPO MASCULINO, NO CLASIFICADO EN OTRA PARTE."));
                    }
                    if (Regex.Matches(d1, "R86[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, HALLAZGOS ANORMALES EN MUESTRAS TOMADAS DE ORGANOS GENITALES MASCULINOS."));
                    }
                    if (d1.Equals("Z125"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O VARIABLE SEXO, EXAMEN DE PESQUISA ESPECIAL PARA TUMOR DE LA PROSTATA."));
                    }
                }

                // With te equal to 1, ecant is compared with bounds that the messages state in
                // years. The bounds are inclusive. For example, with a range of 10 to 55, ecant
                // values 10 and 55 pass, while 9 and 56 are flagged.
                if (te == 1)
                {
                    if (d1.Equals("A34X"))
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR LA VARIABLE DIAG 1 O TIPO DE EDAD O EDAD CANTIDAD, TÉTANOS OBSTÉTRICO."));
                        }
                    }
                    if (Regex.Matches(d1, "E28[0-9]").Count != 0)
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR LA VARIABLE DIAG 1 O TIPO DE EDAD O EDAD CANTIDAD, DISFUNCION OVARICA."));
                        }
                    }
                    // Covers E301 to E308 only. E300 and E309 have their own ranges below, 16 to
                    // 18 and 10 to 20.
                    if (Regex.Matches(d1, "E30[1-8]").Count != 0)
                    {
                        if (ecant < 9 || ecant > 20)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, TRASTORNOS DE LA PUBERTAD."));
                        }
                    }
                    if (d1.Equals("E300"))
                    {
                        if (ecant < 16 || ecant > 18)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, PUBERTAD RETARDADA."));
                        }
                    }
                    if (d1.Equals("E309"))
                    {
                        if (ecant < 10 || ecant > 20)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, TRASTORNO DE LA PUBERTAD, NO ESPECIFICADO."));
                        }
                    }
                    // Flags any F code except F842 under age 5, in every periodo. F03X at age 3
                    // therefore gets this message and also the dementia message below.
                    if (Regex.Matches(d1, "F[0-9]{2}[0-9X]").Count != 0 && !d1.Equals("F842") && ecant < 5)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, TRASTORNOS MENTALES Y DEL COMPORTAMIENTO."));
                    }
                    if (d1.Equals("F03X") && ecant < 50)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, DEMENCIA, NO ESPECIFICADA."));
                    }
                    // I200 uses the limit 19, while I201 to I25X use 15 in the next rule. I200 is
                    // not matched there, because its fourth character 0 is outside [1-9X].
                    if (d1.Equals("I200") && ecant < 19)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE EDAD CANTIDAD O VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, ANGINA INESTABLE."));
                    }
                    if (Regex.Matches(d1, "I20[1-9X]|I2[1-5][0-9X]").Count != 0 && ecant < 15)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE EDAD CANTIDAD O VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, ENFERMEDADES ISQUEMICAS DEL CORAZON."));
                    }
                    if (d1.Equals("J40X") && ecant < 15)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN DIAG 1, CODIFICACIÓN NO CORRESPONDE EN MENORES DE 15 AÑOS, BRONQUITIS, NO ESPECIFICADA COMO AGUDA O CRONICA."));
                    }
                    if (d1.Equals("M800") && ecant < 30)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG1 O TIPO DE EDAD O EDAD CANTIDAD, OSTEOPOROSIS POSTMENOPÁUSICA, CON FRACTURA."));
                    }
                    if (d1.Equals("M810") && ecant < 35)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG1 O TIPO DE EDAD O EDAD CANTIDAD, OSTEOPOROSIS POSTMENOPÁUSICA, SIN FRACTURA."));
                    }
                    if (d1.Equals("M830"))
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG1 O TIPO DE EDAD O EDAD CANTIDAD, OSTEOMALACIA PUERPERAL."));
                        }
                    }
                    if (d1.Equals("N922"))
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, MENSTRUACION EXCESIVA, FRECUENTE E IRREGULAR."));
                        }
                    }
                    // Applies the same 10 to 55 range as the sexo-independent pregnancy rules,
                    // using the same O-code pattern as the sexo 1 group.
                    if (Regex.Matches(d1, "O[0-8][0-9][0-9X]|O99[0-8]").Count != 0)
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE EDAD CANTIDAD, CODIGO POCO PROBABLE PARA EDAD CANTIDAD, EMBARAZO, PARTO, PUERPERIO."));
                        }
                    }
                    // With te == 1 and ecant of 1 or more, a perinatal P code is flagged.
                    if (Regex.Matches(d1, "P[0-8][0-9][0-9X]|P9[0-6][0-9X]").Count != 0 && ecant >= 1)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O TIPO DE EDAD O EDAD CANTIDAD, DIAGNÓSTICO NEONATAL NO CORRESPONDE A LA EDAD."));
                    }
                    if (d1.Equals("R54X") && ecant < 60)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1 O TIPO DE EDAD O EDAD CANTIDAD, SENILIDAD."));
                    }
                    if (d1.Equals("Z301"))
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1, TIPO DE EDAD O EDAD CANTIDAD, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, INSERCION DE DISPOSITIVO ANTICONCEPTIVO (INTRAUTERINO)."));
                        }
                    }
                    if (d1.Equals("Z303"))
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG1 O TIPO DE EDAD O EDAD CANTIDAD, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, EXTRACCION MENSTRUAL."));
                        }
                    }
                    if (d1.Equals("Z305"))
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1, TIPO DE EDAD O EDAD CANTIDAD, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, SUPERVISIÓN DEL USO DE DISPOSITIVO ANTICONCEPTIVO (INTRAUTERINO)."));
                        }
                    }
                    if (Regex.Matches(d1, "Z3[2-5][0-9X]|Z36[0-9]").Count != 0)
                    {
                        if (ecant < 10 || ecant > 55)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG1 O TIPO DE EDAD O EDAD CANTIDAD, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, ESTADO DE EMBARAZO"));
                        }
                    }
                    // Before 2018 the Anexos arrays are checked by exact match, each against an
                    // inclusive age range taken from its message. a61 only has the upper bound
                    // 120. a11 only fails above 9. a12 fails at any ecant.
                    if (periodo < 2018)
                    {
                        if (Regex.Matches(d1, "F912|F98[0-3]").Count != 0)
                        {
                            if (ecant < 5 || ecant > 17)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 5 Y 17 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a42, d1))
                        {
                            if (ecant < 10 || ecant > 120)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 10 Y 120 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a52, d1))
                        {
                            if (ecant < 18 || ecant > 120)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 18 y 120 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a61, d1))
                        {
                            if(ecant > 120)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 28 DÍAS Y 120 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a63, d1))
                        {
                            if (ecant < 50 || ecant > 120)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 50 Y 120 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a66, d1))
                        {
                            if (ecant < 1 || ecant > 15)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 1 Y 15 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a22, d1))
                        {
                            if (ecant < 1 || ecant > 120)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 1 Y 120 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a48, d1))
                        {
                            if (ecant < 15 || ecant > 120)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD.(PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 15 y 120 AÑOS)"));
                            }
                        }
                        // Covers C000 to C99X and D000 to D48X. In this branch they are flagged
                        // only when ecant is below 1, that is 0 or negative.
                        if (Regex.Matches(d1, "C[0-9]{2}[0-9X]|D[0-3][0-9][0-9X]|D4[0-8][0-9X]").Count != 0 && ecant < 1)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR DIAGNOSTICO 1 CON EDAD CANTIDAD, TUMORES (NEOPLASIAS)."));
                        }
                        if (find(Anexos.a11, d1))
                        {
                            if (ecant > 9)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD.(PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER NO SUPERIOR A LOS 9 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a21, d1))
                        {
                            if (ecant < 1 || ecant > 17)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD.(PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 1 Y 17 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a39, d1))
                        {
                            if (ecant < 10 || ecant > 54)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD.(PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 10 y 54 AÑOS)"));
                            }
                        }
                        // There is no ecant condition here, so with te equal to 1 any a12 code is
                        // flagged.
                        if (find(Anexos.a12, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD.(PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER MENOR DE 11 MESES)"));
                        }
                    }
                }
                else if (te > 1)
                {
                    // With te above 1, most age-restricted codes are flagged without looking at
                    // ecant. The exceptions are the rules with a te > 2 condition, a61, and R508
                    // and R509. A te of 0 or below reaches neither this branch nor the te == 1
                    // branch.
                    if (d1.Equals("A34X"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD."));
                    }
                    // Unlike the te == 1 branch, neoplasms are flagged here in every periodo and
                    // at any ecant.
                    if (Regex.Matches(d1, "C[0-9]{2}[0-9X]|D[0-3][0-9][0-9X]|D4[0-8][0-9X]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR DIAGNOSTICO 1 CON EDAD CANTIDAD, TUMORES (NEOPLASIAS)."));
                    }
                    if (Regex.Matches(d1, "E28[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1 O TIPO DE EDAD, DISFUNCION OVARICA."));
                    }
                    if (Regex.Matches(d1, "E30[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO De EDAD, TRASTORNOS DE LA PUBERTAD."));
                    }
                    // F codes are flagged here only before 2018, while the matching te == 1 rule
                    // applies in every periodo.
                    if (Regex.Matches(d1, "F[0-9]{2}[0-9X]").Count != 0 && !d1.Equals("F842") && periodo < 2018)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA LA EDAD, TRASTORNOS MENTALES Y DEL COMPORTAMIENTO."));
                    }
                    if (Regex.Matches(d1, "F53[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O EN LA VARIABLE TIPO DE EDAD, TRASTORNOS MENTALES Y DEL COMPORTAMIENTO ASOCIADOS CON EL PUERPERIO, NO CLASIFICADOS EN OTRA PARTE."));
                    }
                    // The circulatory and musculoskeletal chapter rules need te above 2, so a
                    // record with te equal to 2 passes them.
                    if (Regex.Matches(d1, "I[0-9]{2}[0-9X]").Count != 0 && te > 2 && periodo < 2018)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE TIPO DE EDAD O VARIABLE DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA EL TIPO DE EDAD, ENFERMEDADES DEL SISTEMA CIRCULATORIO."));
                    }
                    if (d1.Equals("J40X"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN DIAG 1, CODIFICACION NO CORRESPONDE EN MENORES DE 15 AÑOS, BRONQUITIS, NO ESPECIFICADA COMO AGUDA O CRONICA."));
                    }
                    if (Regex.Matches(d1, "M[0-9]{2}[0-9X]").Count != 0 && te > 2)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE TIPO DE EDAD O DIAG 1, DIAGNÓSTICO POCO PROBABLE PARA EL TIPO DE EDAD, ENFERMEDADES DEL SISTEMA OSTEOMUSCULAR Y DEL TEJIDO CONJUNTIVO."));
                    }
                    if (Regex.Matches(d1, "M80[0-1]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O EN LA VARIABLE TIPO DE EDAD, OSTEOPOROSIS POSTMENOPÁUSICA O POSTOOFORECTOMÍA, CON FRACTURA."));
                    }
                    if (Regex.Matches(d1, "M81[0-1]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG 1 O EN LA VARIABLE TIPO DE EDAD, OSTEOPOROSIS POSTMENOPÁUSICA O POSTOOFORECTOMÍA, SIN FRACTURA."));
                    }
                    if (d1.Equals("M830"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, OSTEOMALACIA PUERPERAL."));
                    }
                    if (d1.Equals("N922"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, MENSTRUACION EXCESIVA, FRECUENTE E IRREGULAR."));
                    }
                    if (Regex.Matches(d1, "O[0-8][0-9][0-9X]|O99[0-8]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE TIPO DE EDAD O VARIABLE DIAG 1, EMBARAZO, PARTO, PUERPERIO."));
                    }
                    if (d1.Equals("R54X"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, SENILIDAD."));
                    }
                    if (d1.Equals("T833"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, COMPLICACION MECANICA DE DISPOSITIVO ANTICONCEPTIVO INTRAUTERINO."));
                    }
                    if (d1.Equals("Z014"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, EXAMEN GINECOLOGICO (GENERAL) (DE RUTINA)."));
                    }
                    if (d1.Equals("Z125"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, EXAMEN DE PESQUISA ESPECIAL PARA TUMOR DE LA PROSTATA."));
                    }
                    if (d1.Equals("Z301"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, INSERCION DE DISPOSITIVO ANTICONCEPTIVO (INTRAUTERINO)."));
                    }
                    if (d1.Equals("Z303"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, DIAGNOSTICO POCO PROBABLE PARA LA EDAD, EXTRACCION MENSTRUAL."));
                    }
                    if (d1.Equals("Z305"))
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, SUPERVISION DEL USO DE DISPOSITIVO ANTICONCEPTIVO (INTRAUTERINO)."));
                    }
                    if (Regex.Matches(d1, "Z3[2-5][0-9X]|Z36[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "ERROR EN LA VARIABLE DIAG1 O EN LA VARIABLE TIPO DE EDAD, ESTADO DE EMBARAZO."));
                    }
                    if (periodo < 2018)
                    {
                        if (Regex.Matches(d1, "F912|F98[0-3]").Count != 0)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 5 Y 17 AÑOS)"));
                        }
                        if (find(Anexos.a42, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 10 Y 120 AÑOS)"));
                        }
                        if (find(Anexos.a52, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 18 y 120 AÑOS)"));
                        }
                        if (find(Anexos.a61, d1))
                        {
                            // Worked trace: with te 3 and ecant 28, a61 passes because 28 < 28 is
                            // false, while R508 and R509 fail below because 28 <= 28 is true. With
                            // te 2, neither rule fires.
                            if ((te == 3 && ecant < 28) || te >= 4)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 28 DÍAS Y 120 AÑOS)"));
                            }
                        }
                        if (find(Anexos.a63, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 50 Y 120 AÑOS)"));
                        }
                        if (find(Anexos.a66, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 1 Y 15 AÑOS)"));
                        }
                        if (d1.Equals("R508") || d1.Equals("R509"))
                        {
                            if ((te == 3 && ecant <= 28) || te >= 4)
                            {
                                resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO, LA EDAD DEBE SER MAYOR QUE 28 DÍAS)"));
                            }
                        }
                        if (find(Anexos.a22, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 1 Y 120 AÑOS)"));
                        }
                        if (find(Anexos.a48, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD. (PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 15 y 120 AÑOS)"));
                        }
                        if (find(Anexos.a21, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD.(PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 1 Y 17 AÑOS)"));
                        }
                        if (find(Anexos.a39, d1))
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO O EDAD.(PARA ESTE DIAGNÓSTICO LA EDAD DEBE SER ENTRE 10 y 54 AÑOS)"));
                        }
                    }
                }

                // The length-of-stay rules run only before 2018. Z54 and Z60 codes are excluded
                // from the general 10-day Z rule and get their own limits of 15 and 60 days.
                if (periodo < 2018) {
                    if (dias > 10)
                    {
                        // An O80 to O84 code over 10 days matches both this pattern and the
                        // O8[0-4] rule below. For example, O800 with 11 days gets two messages.
                        if (Regex.Matches(d1, "O[0-9]{2}[0-9X]").Count != 0)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG1 O FECHA DE INGRESO O FECHA DE EGRESO, DIAS DE ESTADA ALTOS PARA DIAGNOSTICO 1, EMBARAZO, PARTO Y PUERPERIO"));
                        }
                        if (Regex.Matches(d1, "Z[0-9]{2}[0-9X]").Count != 0 && Regex.Matches(d1, "Z54[0-9]").Count == 0 && Regex.Matches(d1, "Z60[0-9]").Count == 0)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1 O FECHA DE INGRESO O FECHA DE EGRESO, FACTORES QUE INFLUYEN EN EL ESTADO DE SALUD Y CONTACTO CON LOS SERVICIOS DE SALUD."));
                        }
                        if (Regex.Matches(d1, "R[0-9]{2}[0-9X]").Count != 0)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO PRINCIPAL o DIAS DE ESTADA."));
                        }
                        if (Regex.Matches(d1, "O8[0-4][0-9X]").Count != 0)
                        {
                            resList.Add(new VDiag(false, DIAG1, "REVISAR CODIFICACIÓN DE DIAGNÓSTICO PRINCIPAL o DIAS DE ESTADA.(DIAS DE ESTADA PARA DIAGNOSTICO ENTRE O80 Y O84 NO DEBIERA SUPERAR LOS 10 DIAS)"));
                        }
                    }
                    // Worked trace: Z540 with 12 days passes both this rule and the general Z
                    // rule. With 16 days it is flagged here.
                    if (dias > 15 && Regex.Matches(d1, "Z54[0-9]").Count != 0)
                    {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1 O FECHA DE INGRESO O FECHA DE EGRESO, FACTORES QUE INFLUYEN EN EL ESTADO DE SALUD Y CONTACTO CON LOS SERVICIOS DE SALUD."));
                    }
                    if (dias > 60 && Regex.Matches(d1, "Z60[0-9]").Count != 0) {
                        resList.Add(new VDiag(false, DIAG1, "REVISAR VARIABLE DIAG 1 O FECHA DE INGRESO O FECHA DE EGRESO, FACTORES QUE INFLUYEN EN EL ESTADO DE SALUD Y CONTACTO CON LOS SERVICIOS DE SALUD."));
                    }
                }
            }

            // Runs whenever DIAG1 is non-empty, including codes of the wrong length. A "J18" with
            // no text therefore gets both DPCC and this message.
            if (d1.Length != 0)
            {
                if (Convert.ToString(getValue(rdr, "T_DIAG1")).Trim().Length == 0)
                {
                    resList.Add(new VDiag(false, "T_DIAG1", "EL CAMPO 'TEXTO LIBRE DIAGNOSTICO PRINCIPAL' NO PUEDE ESTAR VACÍO O SER INVÁLIDO."));
                }
            }
            // Computed for every record, even when DIAG1 is empty or invalid. Whether DIAG1 is in
            // diagce decides whether DIAG2 is optional or required.
            DataRow[] rce = diagce.Select(string.Format("CODIGO = '{0}'", d1.Replace("'", "''")));
            // A trimmed DIAG2 longer than four characters gets CECC and skips the lookup. Shorter
            // values such as "X6" go to the lookup and simply are not found.
            if (d2.Length > 4)
            {
                resList.Add(new VDiag(false, DIAG2, VDiag.CECC));
            }
            else
            {
                DataRow[] rcex = ce.Select(string.Format("CODIGO = '{0}'", d2.Replace("'", "''")));
                // When DIAG1 is not in diagce, DIAG2 is optional. An empty DIAG2 passes, and only
                // before 2018 a non-empty value missing from ce gets CEMD.
                if (rce.Length == 0)
                {
                    if (periodo < 2018 && d2.Length != 0 && rcex.Length == 0)
                    {
                        resList.Add(new VDiag(false, DIAG2, VDiag.CEMD));
                    }
                } else {
                    // When DIAG1 is in diagce, DIAG2 must be a listed external cause in every
                    // periodo. An empty value gets CESD and an unlisted one gets CEDD.
                    if (rcex.Length == 0)
                    {
                        resList.Add(new VDiag(false, DIAG2, d2.Length == 0 ? VDiag.CESD : VDiag.CEDD));
                    }
                    else
                    {
                        // With te equal to 1, X60 to X84 codes are flagged only under age 10. The
                        // else branch covers every other te, including 0, and flags them at any
                        // age. Y76 codes are flagged in both branches only when sexo is 1.
                        if (te == 1)
                        {
                            if (Regex.Matches(d2, "Y76[0-8]").Count != 0 && sexo == 1)
                            {
                                resList.Add(new VDiag(false, DIAG2, "ERROR EN VARIABLE SEXO, DISPOSITIVOS GINECOLOGICOS Y OBSTETRICOS ASOCIADOS CON INCIDENTES ADVERSOS."));
                            }
                            if (Regex.Matches(d2, "X[6-7][0-9][0-9X]|X8[0-4][0-9X]").Count != 0 && ecant < 10)
                            {
                                resList.Add(new VDiag(false, DIAG2, "REVISAR VARIABLE TIPO DE EDAD O VARIABLE EDAD CANTIDAD, VERIFICAR ¿SUICIDIO EN MENOR DE 10 AÑOS?"));
                            }
                        }
                        else
                        {
                            if (Regex.Matches(d2, "Y76[0-8]").Count != 0 && sexo == 1)
                            {
                                resList.Add(new VDiag(false, DIAG2, "ERROR EN VARIABLE DIAG2 O TIPO DE EDAD, DISPOSITIVOS GINECOLOGICOS Y OBSTETRICOS ASOCIADOS CON INCIDENTES ADVERSOS."));
                            }
                            if (Regex.Matches(d2, "X[6-7][0-9][0-9X]|X8[0-4][0-9X]").Count != 0)
                            {
                                resList.Add(new VDiag(false, DIAG2, "ERROR EN LA VARIABLE DIAG2 O EN LA VARIABLE TIPO DE EDAD, VERIFICAR ¿SUICIDIO EN MENOR DE 10 AÑOS?"));
                            }
                        }
                        // The free-text external cause is required only on this path, meaning
                        // DIAG1 is in diagce and DIAG2 was found in ce.
                        if(Convert.ToString(getValue(rdr, "T_DIAG2")).Trim().Length == 0)
                        {
                            resList.Add(new VDiag(false, "T_DIAG2", "EL CAMPO 'TEXTO LIBRE CAUSA EXTERNA' NO PUEDE ESTAR VACÍO O SER INVÁLIDO."));
                        }
                    }
                }
            }

            // Before 2018 this adds exactly nine entries, one per field from DIAG3 to DIAG11.
            // Fields that pass still add an entry with Correcto true.
            if (periodo < 2018) {
                resList.Add(getOtroDiagRes(rdr, DIAG3));
                resList.Add(getOtroDiagRes(rdr, DIAG4));
                resList.Add(getOtroDiagRes(rdr, DIAG5));
                resList.Add(getOtroDiagRes(rdr, DIAG6));
                resList.Add(getOtroDiagRes(rdr, DIAG7));
                resList.Add(getOtroDiagRes(rdr, DIAG8));
                resList.Add(getOtroDiagRes(rdr, DIAG9));
                resList.Add(getOtroDiagRes(rdr, DIAG10));
                resList.Add(getOtroDiagRes(rdr, DIAG11));
            }

            // Walks DIAG2 to DIAG11 untrimmed and skips empty fields. For each filled field,
            // getDiagDuplicado compares it with every filled field before it, so each duplicate
            // pair is reported once, on the later field.
            for(int i = 2; i <= 11; i++)
            {
                string diagN = Convert.ToString(getValue(rdr, string.Format("DIAG{0}", i)));
                if (!diagN.Equals(""))
                {
                    List<VDiag> rl = VDiag.getDiagDuplicado(rdr, i);
                    resList.AddRange(rl);
                    // From 2017 on, only DIAG3 to DIAG9 are tested here, so a matching code in
                    // DIAG2, DIAG10 or DIAG11 is ignored. The patterns are unanchored and run on
                    // the untrimmed value. Each matching field adds its own COND_EGR message when
                    // cegr is not 2.
                    if (periodo >= 2017 && i >= 3 && i <= 9)
                    {
                        if(diagN.Equals("I461") || diagN.Equals("O95X") || Regex.Matches(diagN, "O9[67][019]").Count != 0 || Regex.Matches(diagN, "R95[09]").Count != 0 || Regex.Matches(diagN, "R96[01]").Count != 0 || Regex.Matches(diagN, "R9[89]X").Count != 0)
                        {
                            if (cegr != 2)
                            {
                                resList.Add(new VDiag(false, "COND_EGR", "CONDICIÓN DE EGRESO NO SE AJUSTA A CODIFICACIÓN DE OTROS DIAGNÓSTICOS."));
                            }
                        }
                    }
                }
            }

            return resList;
        }

        /// <summary>
        /// Every option selects DISTINCT CODIGO from non-deleted rows with ASOC_FORMULARIO 0 or 1
        /// for the given periodo, and the options differ only in table and flag column. Option 0
        /// and any value outside 1 to 6 use the default query. Fill opens a closed connection and
        /// closes it again afterwards.
        /// </summary>
        private static DataTable getDataTable(OdbcConnection conAccess, int opcion, int periodo)
        {
            DataTable dt = new DataTable();
            string sel = "";

            switch (opcion)
            {
                case 1:
                    sel = "SELECT DISTINCT CODIGO FROM TBL_DIAGPRINC WHERE ESTA_ELIMINADO = 0 AND ASOC_FORMULARIO IN (0,1) AND ES_DIAG_PRINCIPAL = -1 AND PERIODO = " + periodo;
                    break;
                case 2:
                    sel = "SELECT DISTINCT CODIGO FROM TBL_DIAGPRINC WHERE ESTA_ELIMINADO = 0 AND ASOC_FORMULARIO IN (0,1) AND DIAG_PERMITIDO = -1 AND PERIODO = " + periodo;
                    break;
                case 3:
                    sel = "SELECT DISTINCT CODIGO FROM TBL_DIAGPRINC WHERE ESTA_ELIMINADO = 0 AND ASOC_FORMULARIO IN (0,1) AND DIAG_NO_CORRESPONDE = 1 AND PERIODO = " + periodo;
                    break;
                case 4:
                    sel = "SELECT DISTINCT CODIGO FROM TBL_DIAGPRINC WHERE ESTA_ELIMINADO = 0 AND ASOC_FORMULARIO IN (0,1) AND DIAG_POCO_PROBABLE = 1 AND PERIODO = " + periodo;
                    break;
                case 5:
                    // The BETWEEN comparison is on strings and inclusive at both ends. For
                    // example, T983 is included and T984 is not, in the database's string
                    // ordering.
                    sel = "SELECT DISTINCT CODIGO FROM TBL_DIAGPRINC WHERE ESTA_ELIMINADO = 0 AND ASOC_FORMULARIO IN (0,1) AND PERIODO = " + periodo + " AND CODIGO BETWEEN 'S000' AND 'T983'";
                    break;
                case 6:
                    sel = "SELECT DISTINCT CODIGO FROM TBL_CAUSAEXTERNA WHERE ESTA_ELIMINADO = 0 AND ASOC_FORMULARIO IN (0,1) AND PERIODO = " + periodo;
                    break;
                default:
                    sel = "SELECT DISTINCT CODIGO FROM TBL_DIAGNOSTICO WHERE ESTA_ELIMINADO = 0 AND ASOC_FORMULARIO IN (0,1) AND PERIODO = " + periodo;
                    break;
            }

            OdbcDataAdapter da = new OdbcDataAdapter(sel, conAccess);
            da.Fill(dt);
            return dt;
        }

        /// <summary>
        /// GetOrdinal throws IndexOutOfRangeException for a column the result set lacks. A null
        /// value is returned as DBNull.
        /// </summary>
        private static object getValue(OdbcDataReader rdr, string col)
        {
            return rdr.GetValue(rdr.GetOrdinal(col));
        }

        /// <summary>
        /// Always returns exactly one entry, which passes unless the trimmed value is missing from
        /// alldiags. In that case a value of one to three or more than four characters gets ODCC,
        /// and a four-character value gets ODMD. An empty value goes to neither branch and passes.
        /// For example, "J1" gives ODCC and an unlisted "J999" gives ODMD.
        /// </summary>
        private static VDiag getOtroDiagRes(OdbcDataReader rdr, string campo)
        {
            VDiag obj = new VDiag(true, "", "");
            string val = Convert.ToString(getValue(rdr, campo)).Trim();
            
            if(alldiags.Select(string.Format("CODIGO = '{0}'", val.Replace("'", "''"))).Length == 0)
            {
                if (val.Length > 0 && val.Length != 4)
                {
                    obj.Correcto = false;
                    obj.Campo = campo;
                    obj.Mensaje = VDiag.ODCC;
                }
                else if (val.Length == 4)
                {
                    obj.Correcto = false;
                    obj.Campo = campo;
                    obj.Mensaje = VDiag.ODMD;
                }
            }

            return obj;
        }

        /// <summary>
        /// Adds one entry for every non-empty field from DIAG{ordinal-1} down to DIAG1. The entry
        /// fails when the two raw values are exactly equal, which is case and space sensitive, and
        /// passes otherwise. Trace for ordinal 4 with DIAG3 empty, DIAG2 and DIAG4 both "J189", and
        /// DIAG1 "A099": DIAG3 is skipped, DIAG2 adds "DIAG4 NO PUEDE SER EL MISMO DIAGNOSTICO QUE
        /// DIAG2.", and DIAG1 adds a passing entry.
        /// </summary>
        private static List<VDiag> getDiagDuplicado(OdbcDataReader rdr, int ordinal)
        {
            List<VDiag> obj = new List<VDiag>();
            string res = "DIAG{0}";
            for (int i = ordinal - 1; i >= 1; i--)
            {
                VDiag item = new VDiag(true, "", "");
                string val1 = Convert.ToString(getValue(rdr, string.Format(res, ordinal)));
                string val2 = Convert.ToString(getValue(rdr, string.Format(res, i)));
                if (!val2.Equals(""))
                {
                    if (val1.Equals(val2))
                    {
                        item.Correcto = false;
                        item.Campo = string.Format(res, ordinal);
                        item.Mensaje = string.Format("DIAG{0} NO PUEDE SER EL MISMO DIAGNOSTICO QUE DIAG{1}.", ordinal, i);
                    }
                    obj.Add(item);
                }
            }
            return obj;
        }

        /// <summary>
        /// Being private, this means results are created only by Evaluar and its helpers.
        /// </summary>
        private VDiag(bool correcto, string campo, string mensaje)
        {
            this.Mensaje = mensaje;
            this.Correcto = correcto;
            this.Campo = campo;
        }

        /// <summary>
        /// Scans the array from the start with case-sensitive string equality and stops at the
        /// first hit. An empty array returns false, and a null array makes foreach throw a
        /// NullReferenceException.
        /// </summary>
        private static bool find(string[] array, string value)
        {
            foreach (string c in array)
            {
                if (c.Equals(value))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
