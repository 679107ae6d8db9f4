/*
 * Holds a name and a weekly grid of nullable DateTime values, kept in private fields and exposed
 * one-to-one through read-write properties. The 28 values come in seven three-letter prefixes.
 * Each prefix has four slots: DeM and HaM form one pair, and DeT and HaT form another. Every slot
 * starts as null, so an unfilled pair simply reads as null on both ends. The class does no
 * checking or computation.
 */
using System;

namespace Entidad
{
    public class PrestadoresTurnos
    {
        #region Atributos
        private string nombre;
        /// <summary>
        /// Fields follow the same order for every prefix: DeM, HaM, DeT, HaT. When adding a slot,
        /// add it to all seven prefixes to keep the grid uniform.
        /// </summary>
        private DateTime? domDeM;
        private DateTime? domHaM;
        private DateTime? domDeT;
        private DateTime? domHaT;
        private DateTime? lunDeM;
        private DateTime? lunHaM;
        private DateTime? lunDeT;
        private DateTime? lunHaT;
        private DateTime? marDeM;
        private DateTime? marHaM;
        private DateTime? marDeT;
        private DateTime? marHaT;
        private DateTime? mieDeM;
        private DateTime? mieHaM;
        private DateTime? mieDeT;
        private DateTime? mieHaT;
        private DateTime? jueDeM;
        private DateTime? jueHaM;
        private DateTime? jueDeT;
        private DateTime? jueHaT;
        private DateTime? vieDeM;
        private DateTime? vieHaM;
        private DateTime? vieDeT;
        private DateTime? vieHaT;
        private DateTime? sabDeM;
        private DateTime? sabHaM;
        private DateTime? sabDeT;
        private DateTime? sabHaT;
        #endregion
        /// <summary>
        /// Each property hands back exactly what was stored, null included. Nothing checks that a
        /// De value comes before its matching Ha value.
        /// </summary>
        public string Nombre { get => nombre; set => nombre = value; }
        public DateTime? DomDeM { get => domDeM; set => domDeM = value; }
        public DateTime? DomHaM { get => domHaM; set => domHaM = value; }
        public DateTime? DomDeT { get => domDeT; set => domDeT = value; }
        public DateTime? DomHaT { get => domHaT; set => domHaT = value; }
        public DateTime? LunDeM { get => lunDeM; set => lunDeM = value; }
        public DateTime? LunHaM { get => lunHaM; set => lunHaM = value; }
        public DateTime? LunDeT { get => lunDeT; set => lunDeT = value; }
        public DateTime? LunHaT { get => lunHaT; set => lunHaT = value; }
        public DateTime? MarDeM { get => marDeM; set => marDeM = value; }
        public DateTime? MarHaM { get => marHaM; set => marHaM = value; }
        public DateTime? MarDeT { get => marDeT; set => marDeT = value; }
        public DateTime? MarHaT { get => marHaT; set => marHaT = value; }
        public DateTime? MieDeM { get => mieDeM; set => mieDeM = value; }
        public DateTime? MieHaM { get => mieHaM; set => mieHaM = value; }
        public DateTime? MieDeT { get => mieDeT; set => mieDeT = value; }
        public DateTime? MieHaT { get => mieHaT; set => mieHaT = value; }
        public DateTime? JueDeM { get => jueDeM; set => jueDeM = value; }
        public DateTime? JueHaM { get => jueHaM; set => jueHaM = value; }
        public DateTime? JueDeT { get => jueDeT; set => jueDeT = value; }
        public DateTime? JueHaT { get => jueHaT; set => jueHaT = value; }
        public DateTime? VieDeM { get => vieDeM; set => vieDeM = value; }
        public DateTime? VieHaM { get => vieHaM; set => vieHaM = value; }
        public DateTime? VieDeT { get => vieDeT; set => vieDeT = value; }
        public DateTime? VieHaT { get => vieHaT; set => vieHaT = value; }
        public DateTime? SabDeM { get => sabDeM; set => sabDeM = value; }
        public DateTime? SabHaM { get => sabHaM; set => sabHaM = value; }
        public DateTime? SabDeT { get => sabDeT; set => sabDeT = value; }
        public DateTime? SabHaT { get => sabHaT; set => sabHaT = value; }
    }
}
