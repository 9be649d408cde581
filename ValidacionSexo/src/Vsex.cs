using System;

namespace ValidacionSexo
{
    /// <summary>
    /// VALIDAR SI LA VARIABLE SEXO ES CONSISTENTE SEGÚN LAS VARIABLES PERMITIDAS EN EL DICCIONARIO 
    /// </summary>
    public class Vsex
    {
        private bool _correcto = false;
        private string _mensaje = "SIN EVALUAR"; // Mensaje proveniente de la validación

        public bool Correcto
        {
            get { return _correcto; }
        }

        public string Mensaje
        {
            get { return _mensaje; }
        }

        /// <summary>
        /// Evalua la informacion contenida en la variable SEXO de una base de datos estructurada
        /// </summary>
        /// <param name="sexo">Variable, obligatoriamente de tipo cadena</param>
        /// <returns>Un objeto de la misma instancia de Vsex que contiene la propiedad Correcto y la propiedad Mensaje</returns>
        public static Vsex Evaluar(object sexo)
        {
            Vsex objSexo = new Vsex();  // Crea el objeto Vsex que retornara el valor de las validaciones
            string sexoString = System.Convert.ToString(sexo);
            // Convert.ToString returns an empty string for DBNull, so an empty database field is
            // reported as missing, not as a disallowed value. Whitespace is not trimmed, so " 1"
            // is rejected.
            if (sexo == null || sexoString == "")
            {
                objSexo._correcto = false;
                objSexo._mensaje = "VARIABLE SEXO SIN INFORMACION";
            }
            else if (sexoString != "1" && sexoString != "2" && sexoString != "3" && sexoString != "9")
            {
                objSexo._correcto = false;
                objSexo._mensaje = "VALOR NO PERMITIDO EN VARIABLE SEXO";
            }
            else
            {
                objSexo._correcto = true;
                objSexo._mensaje = "SIN OBSERVACIONES";
            }
            return objSexo;
        }

        /// <summary>
        /// periodo is the reporting year; it selects which code set is allowed.
        /// </summary>
        public static Vsex Evaluar(object sexo, int periodo)
        {
            Vsex objSexo = new Vsex();  // Crea el objeto Vsex que retornara el valor de las validaciones
            string sexoString = System.Convert.ToString(sexo);
            // Periods before 2018 use the single-digit codes "1", "2", "3", "9"; from 2018 the
            // two-digit codes "01", "02", "03", "99" apply. Example: "9" passes for 2017 but fails
            // for 2018.
            if (periodo < 2018)
            {
                objSexo = Evaluar(sexo);
            }
            else if (sexo == null || sexoString == "")
            {
                objSexo._correcto = false;
                objSexo._mensaje = "VARIABLE SEXO SIN INFORMACION";
            }
            else if (sexoString != "01" && sexoString != "02" && sexoString != "03" && sexoString != "99")
            {
                // From 2025 on, single-digit codes "1", "2", "3" are also accepted alongside the
                // two-digit set; the unknown code must still be "99", so "9" is rejected in every
                // period from 2018.
                if (periodo > 2024)
                {
                    if (sexoString != "1" && sexoString != "2" && sexoString != "3" && sexoString != "99")
                    {
                        objSexo._correcto = false;
                        objSexo._mensaje = "VALOR NO PERMITIDO EN VARIABLE SEXO";
                    }
                    else
                    {
                        objSexo._correcto = true;
                        objSexo._mensaje = "SIN OBSERVACIONES";
                    }
                }
                else
                {
                    objSexo._correcto = false;
                    objSexo._mensaje = "VALOR NO PERMITIDO EN VARIABLE SEXO";
                }
            }
            else
            {
                objSexo._correcto = true;
                objSexo._mensaje = "SIN OBSERVACIONES";
            }
            return objSexo;
        }

    }
}
