/*
 * Holds one appointment record: a date and a time as separate DateTime values, integer codes for
 * prestador, mutual and HC, its own integer code, and a reference to an Estudio object.
 */
using System;

namespace Entidad
{
    public class Turnos
    {
        #region Atributos
        private DateTime fecha;
        private int hc;
        private int codigo;
        private int prestador;
        private int mutual;
        private DateTime hora;
        /// <summary>
        /// A reference type, so it stays null until assigned. Code reading Estudio.Nombre must
        /// handle that case.
        /// </summary>
        private Estudio estudio;
        #endregion

        public DateTime Fecha { get => fecha; set => fecha = value; }
        public DateTime Hora { get => hora; set => hora = value; }
        public int Prestador { get => prestador; set => prestador = value; }
        public int Codigo { get => codigo; set => codigo = value; }
        public int Mutual { get => mutual; set => mutual = value; }
        public int HC { get => hc; set => hc = value; }
        public Estudio Estudio { get => estudio; set => estudio = value; }
    }
}
