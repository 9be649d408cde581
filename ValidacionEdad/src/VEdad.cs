/*
 * Checks the age unit and age amount of the current ODBC row and returns the problems found as
 * VEdad entries, with an empty list meaning the row passed. Evaluar first requires both columns to
 * hold a value, then checks that the unit code is between 1 and 4, and then checks the amount
 * against the range for that unit. Evaluar builds each entry itself by setting its private fields,
 * and the read-only properties expose them to callers.
 */
using System;
using System.Data.Odbc;
using System.Collections.Generic;

namespace ValidacionEdad
{
    public class VEdad
    {
        private const string TEDAD = "TIPO_EDAD";
        private const string CEDAD = "EDAD_CANT";
        private bool _correcto;
        private string _campo;
        /// <summary>
        /// This is only an initial text, because Evaluar overwrites it on every entry it creates.
        /// </summary>
        private string _mensaje = "NO DEFINIDO";
        /// <summary>
        /// Evaluar picks from these by index; the per-unit range errors use their own literal
        /// messages instead.
        /// </summary>
        private static readonly string[] MENSAJES = new string[] {
                "TIPO DE EDAD SIN DATO",
                "EDAD SIN DATO",
                "TIPO DE EDAD NO PERMITIDO",
                "EDAD NO PERMITIDO"
            };

        public bool Correcto
        {
            get { return _correcto; }
        }

        public string Campo
        {
            get { return _campo; }
        }

        public string Mensaje
        {
            get { return _mensaje; }
        }


        /// <summary>
        /// The reader must be positioned on a row that has both columns, because GetOrdinal throws
        /// when a column name is not found. The list holds at most one entry, since each path adds
        /// once at most or returns early.
        /// </summary>
        public static List<VEdad> Evaluar(OdbcDataReader rdr, int periodo)
        {
            List<VEdad> lstError = new List<VEdad>();

            // Convert.ToString turns a DBNull column into an empty string, so a missing unit or
            // amount is reported on its own and nothing else is examined.
            foreach (string campo in new string[] { TEDAD, CEDAD })
            {
                if (Convert.ToString(rdr.GetValue(rdr.GetOrdinal(campo))) == "")
                {
                    VEdad vEdad = new VEdad();
                    vEdad._correcto = false;
                    vEdad._campo = campo;
                    vEdad._mensaje = campo == TEDAD ? MENSAJES[0] : MENSAJES[1];
                    lstError.Add(vEdad);
                    return lstError;
                }
            }

            // Both columns are known to be non-empty at this point, but a non-numeric value still
            // makes Convert.ToInt32 throw a FormatException.
            int tipoEdad = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal(TEDAD)));
            int edad = Convert.ToInt32(rdr.GetValue(rdr.GetOrdinal(CEDAD)));

            // An invalid unit is reported alone and the amount is not checked: unit 5 with amount
            // 10 gives a single entry for the unit column.
            if (tipoEdad < 1 || tipoEdad > 4)
            {
                VEdad vEdad = new VEdad();
                vEdad._correcto = false;
                vEdad._campo = TEDAD;
                vEdad._mensaje = MENSAJES[2];
                lstError.Add(vEdad);
            }
            else
            {
                if (tipoEdad == 1) //Tipo Edad Años
                {
                    if (edad < 1 || edad > 130)
                    {
                        VEdad vEdad = new VEdad();
                        vEdad._correcto = false;
                        vEdad._campo = CEDAD;
                        vEdad._mensaje = "ERROR EN VARIABLE TIPO DE EDAD AÑOS o VARIABLE EDAD CANTIDAD";
                        lstError.Add(vEdad);
                    }
                    else if (edad > 115)
                    {
                        VEdad vEdad = new VEdad();
                        vEdad._correcto = false;
                        vEdad._campo = CEDAD;
                        vEdad._mensaje = "VERIFICAR EDAD CANTIDAD Y TIPO DE EDAD";
                        lstError.Add(vEdad);
                    }
                }
                else if (tipoEdad == 2)    //Tipo Edad Meses
                {
                    if (edad < 1 || edad > 11)
                    {
                        VEdad vEdad = new VEdad();
                        vEdad._correcto = false;
                        vEdad._campo = CEDAD;
                        vEdad._mensaje = "ERROR EN VARIABLE TIPO DE EDAD MESES o VARIABLE EDAD CANTIDAD.";
                        lstError.Add(vEdad);
                    }

                }
                else if (tipoEdad == 3)    //Tipo Edad Dias
                {
                    if (edad < 1 || edad > 31)
                    {
                        VEdad vEdad = new VEdad();
                        vEdad._correcto = false;
                        vEdad._campo = CEDAD;
                        vEdad._mensaje = "ERROR EN VARIABLE TIPO DE EDAD DÍAS o VARIABLE EDAD CANTIDAD.";
                        lstError.Add(vEdad);
                    }
                }
                else if (tipoEdad == 4) //Tipo Edad Horas
                {
                    // Hours are the only unit that accepts zero, so a newborn of 0 hours passes.
                    if (edad < 0 || edad > 23)
                    {
                        VEdad vEdad = new VEdad();
                        vEdad._correcto = false;
                        vEdad._campo = CEDAD;
                        vEdad._mensaje = "ERROR EN VARIABLE TIPO DE EDAD HORAS o VARIABLE EDAD CANTIDAD.";
                        lstError.Add(vEdad);
                    }
                }
            }


            return lstError;
        }

    }


}
