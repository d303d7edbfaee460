using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using SharpCrossSection.Models;
using SharpStyleEditor.Models;

namespace SharpCrossSection.Objects
{
	/// <summary>
	/// Draws assay intervals along each hole, coloured by the AssayCode range that holds each
	/// interval's value.
	/// </summary>
	public class IntervalAssay : IntervalFile
	{

        Pen texturedPen;

        public override void Draw(Graphics g, float angle)
        {
            if (!Visible)
                return;
            
            if (Location == null || LithologyCodes == null)
                return;


            // rotação local para as coordenadas
            Matrix transform = new Matrix();
            // The pivot is the object's own Location, not the section start, and Offset later
            // shifts the result.
            transform.RotateAt(-1f * angle, new PointF(Location._coordinate.X, Location._coordinate.Y), MatrixOrder.Append);


            // agrupa os intervalos por furo
            // dessa forma como o arquivo de intervalos contém somente a distancia de cada intervalo de amostragem, podemos se definir
            // a coordenada início e a coordenada final de cada registro

            foreach (var item in Coordinates.GroupBy(m => m.HoleName))
            {
                PointF[] holePoints = new PointF[2];

                // obtém os registros de cada furo
                var holeRecords = Coordinates.Where(m => m.HoleName == item.Key).ToList();


                // configura o clip, caso o poligono do clip esteja preenchido
                // e o primeiro ponto do furo estiver fora do poligono o furo é ignorado
                if (Clip.Length > 3)
                {
                    // When Clip has at least four points, a hole is skipped if its first sample
                    // lies outside the polygon.
                    if (!GeometryFactory.IsPointInPolygon4(Clip, new PointF(holeRecords.First().X, holeRecords.First().Y)))
                    {
                        // não faz nada
                        continue;
                   
                    }

                }
               
                // intervalos de dois em dois
                // intervalo 1 até intervalo 2, 3 até 4 e por ai a fora
                for (int i = 0; i < holeRecords.Count(); i += 2)
                {

                    foreach (var j in LithologyCodes.OfType<AssayCode>().ToList()) {

                        // Ranges are half-open, Min <= value < Max. A value matching several codes
                        // is drawn once for each code, and Code must parse as a number.
                        if (j.Min <= Convert.ToDouble(holeRecords[i].Code) && j.Max > Convert.ToDouble(holeRecords[i].Code)) {
                            
                            PointF[] dest = { new PointF() };
                                                           
                            dest[0].X = holeRecords[i].X;
                            dest[0].Y = holeRecords[i].Y;
                            // rotaciona de acordo com o angulo da seção
                            transform.TransformPoints(dest);


                            holePoints[0].X=dest[0].X + Offset;
                            // Z is used raw here, unlike the hole planning draw, which passes
                            // heights through Inverse.
                            holePoints[0].Y=holeRecords[i].Z;
                            // finaliza no próximo ponto de intervalo 
                            dest[0].X = holeRecords[i + 1].X;
                            dest[0].Y = holeRecords[i + 1].Y;

                            // rotaciona de acordo com o angulo da seção
                            transform.TransformPoints(dest);

                            holePoints[1].X=dest[0].X + Offset;
                            holePoints[1].Y=holeRecords[i + 1].Z;

                            texturedPen= new Pen(j.SolidBrush(), TextureWidth);
                            g.DrawLines(texturedPen,holePoints);
				                            texturedPen.Dispose();
                            
                        }

                    }

            


                    


                }
            }
            transform.Dispose();

            
        }

        public override void DrawLegend(Graphics g, ref int top, ref int left, ref int bottom, ref int right, int startx, int starty)
        {

            if (!Visible || LithologyCodes == null)
                return;


            DrawLegendColumn(g, "Assay", LithologyCodes.OfType<AssayCode>().ToList(), rock => new SolidBrush(rock.Color), ref top, ref left, ref bottom, ref right, starty);
        }

    }
}
