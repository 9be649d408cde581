/*
 * Checks the newborn fields of one data-reader row for up to six newborns and returns one
 * VRecienNacido for each problem found. Evaluar formats each column-name template with the newborn
 * number, reads the value through getValue and turns it into a string, so a database null becomes
 * an empty string. Completeness is checked first: a failure there adds one entry and stops the
 * whole loop. Range failures are added and the loop goes on. An empty list means no problem was
 * found, and the reader must already be positioned on a row.
 */
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.Data;
namespace ValidacionRN
{
    //Validación de campos de datos de Recién Nacido V3.3
    public class VRecienNacido
    {
        //var
        private static string CONDNAC = "CONDNAC{0}";
        /// <summary>
        /// Column-name templates where {0} is the newborn number 1 to 6. The formatted name is also
        /// stored as the Campo of a result, and the anomaly columns are named ANCONG, so newborn 2
        /// reads ANCONG2.
        /// </summary>
        private static string PESONAC = "PESONAC{0}";
        private static string SEXONAC = "SEXONAC{0}";
        private static string APGRNAC = "APGRNAC{0}";
        private static string ANCONAC = "ANCONG{0}";
        /// <summary>
        /// Message templates, formatted with the same newborn number as the column.
        /// </summary>
        private static string CNNP = "CONDICION AL NACER {0} NACIMIENTO NO PERMITIDO";
        private static string CNSD = "CONDICION AL NACER {0} NACIMIENTO SIN DATO";
        private static string SNP = "SEXO {0} NACIMIENTO VALOR NO PERMITIDO";
        private static string SSD = "SEXO {0} NACIMIENTO SIN DATO";
        private static string VPNR = "VERIFICAR PESO {0} NACIMIENTO (EN GRAMOS) NO SE AJUSTA AL RANGO";
        private static string PSD = "VERIFICAR PESO {0} NACIMIENTO (EN GRAMOS) SIN DATO";
        private static string ANR = "APGAR {0} NACIMIENTO NO SE AJUSTA AL RANGO";
        private static string ASD = "APGAR {0} NACIMIENTO SIN DATO";
        private static string ACVP = "ANOMALIA CONGENITA {0} NACIMIENTO VALOR NO PERMITIDO";
        private static string ACSD = "ANOMALIA CONGENITA {0} NACIMIENTO SIN DATO";
        private static string VNDR = "VERIFICAR NO SE REGISTRARON TODOS LOS DATOS DE RECIEN NACIDO(S) (RECIEN NACIDO {0})";
        //vardatos
        private bool _correcto;
        /// <summary>
        /// Every entry that Evaluar creates has this set to false.
        /// </summary>
        public bool Correcto
        {
            get { return _correcto; }
            set { _correcto = value; }
        }
        private string _campo;
        /// <summary>
        /// Column the entry refers to, for example PESONAC3.
        /// </summary>
        public string Campo
        {
            get { return _campo; }
            set { _campo = value; }
        }
        private string _mensaje;
        public string Mensaje
        {
            get { return _mensaje; }
            set { _mensaje = value; }
        }
        //c.constructor
        public VRecienNacido(bool correcto, string campo, string mensaje)
        {
            this.Correcto = correcto;
            this.Campo = campo;
            this.Mensaje = mensaje;
        }
        //evaluar recién nacidos
        //rdr= datos
        public static List<VRecienNacido> Evaluar(OdbcDataReader rdr, int periodo)
        {
            //var
            List<VRecienNacido> ObjetoVNR = new List<VRecienNacido>();
            //proceso recien nacido
            for (int i = 1; i <= 6; i++)
            {
                // Convert.ToString turns DBNull into an empty string, which is the value every
                // missing-data check below compares against.
                string CONDNACi = Convert.ToString(getValue(rdr, string.Format(CONDNAC, i)));
                string PESONACi = Convert.ToString(getValue(rdr, string.Format(PESONAC, i)));
                string SEXONACi = Convert.ToString(getValue(rdr, string.Format(SEXONAC, i)));
                string APGRNACi = Convert.ToString(getValue(rdr, string.Format(APGRNAC, i)));
                string ANCONACi = Convert.ToString(getValue(rdr, string.Format(ANCONAC, i)));
                
                //C RN1 campos sin registro
                if(i==1)
                {
                    // Newborn 1 must be complete, and a weight of "0" counts as missing. Only the
                    // first missing field is reported, in the order condition, weight, sex, Apgar,
                    // anomaly. The break then skips the range checks and newborns 2 to 6.
                    if (CONDNACi=="" || (PESONACi == "" || PESONACi=="0") || SEXONACi=="" || APGRNACi=="" || ANCONACi=="")
                    {
                        if (CONDNACi == "")
                        {
                            ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.CONDNAC, i), string.Format(VRecienNacido.VNDR, i)));
                            break;
                        }
                        else if (PESONACi == "" || PESONACi=="0")
                        {
                            ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.PESONAC, i), string.Format(VRecienNacido.VNDR, i)));
                            break;
                        }
                        else if (SEXONACi == "")
                        {
                            ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.SEXONAC, i), string.Format(VRecienNacido.VNDR, i)));
                            break;
                        }
                        else if (APGRNACi == "")
                        {
                            ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.APGRNAC, i), string.Format(VRecienNacido.VNDR, i)));
                            break;
                        }
                        else
                        {
                            ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.ANCONAC, i), string.Format(VRecienNacido.VNDR, i)));
                            break;
                        }
                    }
                }
                else
                {                
                    //RN2, RN3, RN4, RN5 y RN6 (Si al menos uno no está registrado, entonces deben estar todos)
                    //5 campos con datos o sin dato en los cinco
                    bool RNdatos = (CONDNACi != "" && (PESONACi != "" && PESONACi != "0") && SEXONACi != "" && APGRNACi != "" && ANCONACi != "");
                    // A newborn is either fully filled or fully empty. Weight "0" counts as empty,
                    // as for newborn 1.
                    bool RNnodatos = (CONDNACi == "" && (PESONACi == "" || PESONACi=="0") && (SEXONACi == "" && ANCONACi == "") && APGRNACi == "");

                    // A partly filled newborn is reported against the condition column, whichever
                    // field is actually missing, and break stops checking later newborns. An
                    // all-empty newborn passes and the loop continues, so newborn 3 is still
                    // checked when newborn 2 is blank.
                    if (!(RNdatos || RNnodatos))
                    {
                        ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.CONDNAC, i), string.Format(VRecienNacido.VNDR, i)));
                        break;
                    }                
                }//else
                //vpnac
                if (PESONACi != "" && PESONACi != "0")
                {
                    // Reached only after the completeness check passed. Convert.ToInt32 throws
                    // FormatException on non-integer text. The valid range is 400 to 5000
                    // inclusive, so "350" gives 350 < 400 and an error, while "5000" passes.
                    int IPESONACi = Convert.ToInt32(PESONACi);
                    if (IPESONACi < 400 || IPESONACi > 5000)
                    {
                        ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.PESONAC, i), string.Format(VRecienNacido.VPNR, i)));
                    }
                }
                //apgar al minuto
                if (APGRNACi != "")
                {
                    // Apgar must be 0 to 10, so "11" is reported. Range errors do not break, so
                    // one newborn can add several entries.
                    int IAPGRNACi = Convert.ToInt32(APGRNACi);
                    if (IAPGRNACi < 0 || IAPGRNACi > 10)
                    {
                        ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.APGRNAC, i), string.Format(VRecienNacido.ANR, i)));
                    }
                }
                //anomalías congénitas
                if (ANCONACi != "" && ANCONACi != "1" && ANCONACi != "2")
                {
                    // Only the codes "1" and "2" are accepted. An empty value skips this check
                    // because emptiness was handled above.
                    ObjetoVNR.Add(new VRecienNacido(false, string.Format(VRecienNacido.ANCONAC, i), string.Format(VRecienNacido.ACVP, i)));
                }
            }//fin ciclo

            //return
            return ObjetoVNR;
        }
        //obtener value
        private static object getValue(OdbcDataReader rdr, string col)
        {
            // GetOrdinal throws IndexOutOfRangeException when the column is absent, so the query
            // must return every column for each newborn the loop reaches.
            return rdr.GetValue(rdr.GetOrdinal(col));

        }
    }
}
