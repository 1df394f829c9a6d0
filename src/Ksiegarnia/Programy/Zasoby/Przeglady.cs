/*
 * Przeglady adds no members of its own, so it prints only through the drawing and line-counting
 * methods it inherits from Drukowanie.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Additional
{
    class Przeglady : Drukowanie
    {
        /// <summary>
        /// The base constructor divides the page margin height by wysokoscWiersza to get the lines
        /// per page, so wysokoscWiersza must not be zero.
        /// </summary>
        public Przeglady(Graphics g, int pozycjaX, int pozycjaY, Font czcionka, int wysokoscWiersza, int marginBottom, PrintPageEventArgs argumentyDrukowania)
        //dziedziczenie
            : base(g, pozycjaX, pozycjaY, czcionka, wysokoscWiersza, marginBottom, argumentyDrukowania)
        {

        }

    }
}
