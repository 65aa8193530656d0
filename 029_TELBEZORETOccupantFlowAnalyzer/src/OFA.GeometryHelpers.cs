using Autodesk.Revit.DB;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TELBEZO.RET.OccupantFlowAnalyzer
{
    internal static partial class OFA
    {
        /// <summary>
        /// обновление пути от заданного элемента до указанного
        /// </summary>
        /// <param name="data">загруженный элемент</param>
        /// <param name="point">точка, к которой перестраиваем путь</param>
        /// <returns>дополненный путь</returns>
        private static OccupantPath BuildPath(LoadedLevelPoint data, LevelPoint point)
        {
            OccupantPath result = new OccupantPath(data.GetLevelPoint(), point, data.Load);
            LevelPoint current = data.GetLevelPoint();
            // FindNextLink uses the target as the penalty key, so the route is read from the
            // target's own distance table.
            PointLink link = OFA.FindNextLink(point, current);
            while (link != null)
            {
                result.Paths.Add(link);
                current = link.GetOtherPoint(current);
                link = OFA.FindNextLink(point, current);
            }
            return result;
        }

        /// <summary>
        /// обновление сетевого графа по одному ключу
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="point">точка</param>
        private static void UpdateNetwork(LevelPoint key, LevelPoint point)
        {
            foreach (PointLink link in point.Links)
            {
                LevelPoint other = link.GetOtherPoint(point);
                PointPenaltyValue local = point.Penalties[key].Extend(link);
                // Only a strictly better value replaces the old one, so on ties the first stored
                // route is kept.
                if (other.Penalties[key].GetValue() > local.GetValue())
                {
                    other.Penalties[key] = local;
                }
            }
            point.IsProceed[key] = true;
        }

        /// <summary>
        /// определение следующей точки маршрута
        /// </summary>
        /// <param name="key">ключ</param>
        /// <param name="searchPoint">точка, из которой ищем путь к ближайшему оптимуму</param>
        /// <returns>ближайшее ребро для данного ключа</returns>
        private static PointLink FindNextLink(LevelPoint key, LevelPoint searchPoint)
        {
            PointLink result = null;
            double val = searchPoint.Penalties[key].GetLength();
            foreach (PointLink link in searchPoint.Links)
            {
                if(OFA.IsClose(link.GetOtherPoint(searchPoint).Penalties[key].GetLength() + link.LengthValue, val, 0.000001))
                {
                    result = link;
                    // The expected value is updated to the matched sum, so later links are
                    // compared against it. On several equal matches the last one in Links wins.
                    val = link.GetOtherPoint(searchPoint).Penalties[key].GetLength() + link.LengthValue;
                }
            }
            return result;
        }

        /// <summary>
        /// загрузка контура полигона для сведения в фигуру
        /// </summary>
        /// <param name="loc">контур</param>
        /// <param name="distance">погригность разбивки линий с округлением до .25</param>
        /// <returns>список точек</returns>
        private static List<UV> GetCrossSectionPoints(Curve loc, double rad, double distance, double R)
        {
            List<UV> result = new List<UV>();
            Transform derivatives = loc.ComputeDerivatives(rad, true);
            XYZ start = derivatives.Origin.Add(derivatives.BasisX.Normalize().Multiply(R));
            result.Add(ToUV(start));
            // Crossing the tangent with Z gives the horizontal normal, so the offset stays in plan
            // even for sloped curves.
            XYZ divisions = derivatives.BasisX.CrossProduct(XYZ.BasisZ).Normalize().Multiply(distance / 2.0);
            result.Add(ToUV(start.Add(divisions)));
            result.Add(ToUV(start.Subtract(divisions)));
            return result;
        }

        /// <summary>
        /// создание массива уровней
        /// </summary>
        internal static List<RevitLevel> GetElementLevels(Element element, List<RevitLevel> list, bool includeAll, Options DisplayOptions)
        {
            // Starts inverted so the first vertex sets both bounds. With no vertices min stays
            // above max and the bounding box branch is used.
            double min = double.MaxValue;
            double max = double.MinValue;
            List<XYZ> z = OFA.GetVertices(element, 10, DisplayOptions);
            foreach (XYZ xyz in z)
            {
                if (min > xyz.Z)
                    min = xyz.Z;
                if (max < xyz.Z)
                    max = xyz.Z;
            }
            // Needs a real height span. A flat element, or one with no solids, falls back to its
            // bounding box. A null box gives an empty list.
            if (min < max)
                return RevitLevel.GetLevelsInRange(list, min, max, includeAll);

            BoundingBoxXYZ boundingBox = element.get_BoundingBox(null);
            if (boundingBox != null)
                return RevitLevel.GetLevelsInRange(list, boundingBox.Min.Z, boundingBox.Max.Z, includeAll);
            else
                return new List<RevitLevel>();
        }

        /// <summary>
        /// "близость" значений с учетом погрешности
        /// </summary>
        internal static bool IsClose(double a, double b, double epsilon = 0.000001) 
            => Math.Abs(a - b) < epsilon;

        /// <summary>
        /// "близость" значений с учетом погрешности
        /// </summary>
        internal static bool IsRoughlyEqual(double a, double b) 
            => OFA.IsClose(a, b, 0.7);

        /// <summary>
        /// вывод в строку описания значения
        /// </summary>
        internal static string FormatCount(int count, double val)
        {
            // The extra text is dropped only when val rounds to 1 at two decimals.
            string tempVal = Math.Abs(Math.Round(val, 2) - 1) < 0.000001 ? string.Empty : "??????";
            return string.Format("??????", count, val.ToString("??????"), tempVal);
        }

        /// <summary>
        /// округление числа с учетом разрешенной погрешности
        /// </summary>
        internal static double RoundToStep(double val, double step) 
            => Math.Round(val / step) * step;

        /// <summary>
        /// получение точек грани
        /// </summary>
        internal static List<XYZ> GetVertices(Element element, double areaSize,
            Options generalOptions)
        {
            return OFA.GetTriangulatedPoints(OFA.GetFaces(element, generalOptions), areaSize);
        }

        /// <summary>
        /// Convert faces to a tesselated representation.
        /// </summary>
        private static List<XYZ> GetTriangulatedPoints(IEnumerable<Face> Faces, double
            areaSize)
        {
            List<XYZ> result = new List<XYZ>();
            foreach (Face face in Faces)
            {
                List<XYZ> vertexes = new List<XYZ>();
                // Faces that cannot be triangulated are skipped, so a failing face adds no points
                // and raises no error.
                Mesh mesh = face.Triangulate(0.1);

                if (mesh == null)
                {
                    continue;
                }

                for (int ii = 0; ii < mesh.NumTriangles; ++ii)
                {
                    MeshTriangle triangle = mesh.get_Triangle(ii);
                    // The cross product length is twice the triangle's area, so fillCount is
                    // ceil(2·area / areaSize²). Example: with areaSize 10 and area 150 it is
                    // ceil(300/100) = 3.
                    int fillCount = Convert.ToInt32(Math.Ceiling((triangle.get_Vertex(1) - triangle.
                        get_Vertex(0)).CrossProduct(triangle.get_Vertex(2) - triangle.get_Vertex(0)).GetLength() / areaSize / areaSize));
                    for (int jj = 0; jj < 3; ++jj)
                    {
                        XYZ c1 = triangle.get_Vertex(jj);
                        vertexes.Add(c1);
                        XYZ c2 = triangle.get_Vertex(WrapIndex(jj + 1));
                        XYZ c3 = triangle.get_Vertex(WrapIndex(jj + 2));
                        // The edge opposite c1 is cut into len parts of at most areaSize. Each
                        // inner cut point is then joined to c1 with fillCount − 1 more points,
                        // which covers the inside of the triangle.
                        int len = Convert.ToInt32(Math.Ceiling(c2.DistanceTo(c3) / areaSize));
                        for (int kk = 1; kk < len; ++kk)
                        {
                            XYZ c4 = (c2 * kk + c3 * (len - kk)) / len;
                            vertexes.Add(c4);
                            for (int mm = 1; mm < fillCount; ++mm)
                            {
                                XYZ c5 = (c4 * mm + c1 * (fillCount - mm)) / fillCount;
                                vertexes.Add(c5);
                            }
                        }
                    }
                }

                result.AddRange(vertexes);

            }

            return result;
        }

        /// <summary>
        /// для обхода основных точек треугольника
        /// </summary>
        private static int WrapIndex(int value) 
            => value % 3;

        //из перечня добавляем точки, которые еще не записаны
        private static void AddUnique(List<XYZ> Ps, XYZ p)
        {
            bool exist = false;
            foreach (XYZ v in Ps)
            {
                if (p.IsAlmostEqualTo(v))
                {
                    exist = true;
                    break;
                }
            }
            if (!exist)
            {
                Ps.Add(p);
            }
        }

        /// <summary>
        /// перевод XYZ в UV
        /// </summary>
        internal static UV ToUV(XYZ p) 
            => new UV(p.X, p.Y);

        /// <summary>
        /// получение списка граней элемента
        /// </summary>
        internal static IEnumerable<Face> GetFaces(Element el, Options options) 
            => OFA.GetSolidFaces(OFA.GetSolids(el, options));

        /// <summary>
        /// получение списка граней Solid
        /// </summary>
        internal static IEnumerable<Face> GetSolidFaces(IEnumerable<Solid> Solids)
        {
            foreach (Solid solid in Solids)
            {
                var line = solid.Faces;
                foreach (Face tr in line)
                    yield return tr;
            }
        }

// GetSolids(Element, Options) stands in OFA.SolidExtensions.cs too (as an extension that also opens curtain walls into their
// panels and mullions); that copy is the one compiled, so this one stays out.
#if OFA5_GETSOLIDS
        /// <summary>
        /// получение списка Solid элемента
        /// </summary>
        internal static IEnumerable<Solid> GetSolids(Element element,
            Options options)
        {
            GeometryElement r = element.get_Geometry(options);
            if (r == null)
                yield break;
            foreach (GeometryObject o in r)
            {
                Solid s = o as Solid;
                // Empty solids with zero volume are skipped. Nested instance geometry is opened
                // one level deep.
                if (s != null && s.Volume != 0)
                    yield return s;
                else
                {
                    GeometryInstance gi = o as GeometryInstance;
                    if (gi != null)
                        foreach (Solid s2 in OFA.GetInstanceSolids(gi))
                            yield return s2;
                }
            }
        }
#endif

        /// <summary>
        /// получение списка Solid элемента
        /// </summary>
        internal static IEnumerable<Solid> GetInstanceSolids(GeometryInstance instance)
        {
            GeometryElement r2 = instance.GetInstanceGeometry();
            foreach (GeometryObject o in r2)
            {
                Solid s = o as Solid;
                if (s != null && s.Volume != 0)
                    yield return s;
            }
        }


        /// <summary>
        /// получение значения, при которомполигон оборачивается с минимальным бокса оболочки
        /// </summary>
        /// <param name="points">полигон</param>
        /// <returns>значение</returns>
        private static double GetOptimalRotation(List<UV> points)
        {
            double rotate = 0;
            double min = OFA.GetRotatedArea(points, 0);
            double start = -Math.PI / 4;
            double end = Math.PI / 4;
            double step = (end - start) / 10;
            do
            {
                step = (end - start) / 10;
                // The scan runs from end downward and never tests start itself. Angle 0 is checked
                // once before the loop, so a footprint already aligned keeps rotate 0.
                for (double val = end; val > start; val -= step)
                {
                    double temp = OFA.GetRotatedArea(points, val);
                    // Strict comparison keeps the first minimum found on ties.
                    if (min > temp)
                    {
                        min = temp;
                        rotate = val;
                    }
                }
                start = rotate - step;
                end = rotate + step;
            } while (step > 0.0002);
            return rotate;
        }

        /// <summary>
        /// получение значения площади полигона после трансформации
        /// </summary>
        /// <param name="points">точки полигона</param>
        /// <param name="val">угол трансформации</param>
        /// <returns>значение площади</returns>
        private static double GetRotatedArea(List<UV> points, double val)
        {
            double left, right, top, bottom;
            OFA.GetBounds(points, val, out left, out right, out top, out bottom);
            return OFA.GetArea(left, right, top, bottom);
        }

        /// <summary>
        /// построение повернутого прямоугольника с отступами
        /// </summary>
        /// <param name="left">минимальная координата по Х</param>
        /// <param name="right">максимальная координата по Х</param>
        /// <param name="top">минимальная координата по У</param>
        /// <param name="bottom">максимальная координата по У</param>
        /// <param name="rotate">угол поворота</param>
        /// <returns>вершины прямоугольника</returns>
        private static List<UV> CreateRectangle(double left, double right, double top, double bottom, double rotate, double offsetLeft, double offsetRight, double offsetTop, double offsetBottom)
        {
            left -= offsetLeft;
            top -= offsetTop;
            right += offsetRight;
            bottom += offsetBottom;
            // A collapsed side is widened to 0.000002 so the rectangle keeps a non-zero area.
            if (right - left < 0.000002)
            {
                left -= 0.000001;
                right += 0.000001;
            }
            if (bottom - top < 0.000002)
            {
                top -= 0.000001;
                bottom += 0.000001;
            }
            return new List<UV>
            {
                OFA.Rotate(new UV(left, top), rotate),
                OFA.Rotate(new UV(left, bottom), rotate),
                OFA.Rotate(new UV(right, bottom), rotate),
                OFA.Rotate(new UV(right, top), rotate)
            };
        }

        /// <summary>
        /// построение повернутого прямоугольника с одинаковым отступом
        /// </summary>
        private static List<UV> CreateRectangle(double left, double right, double top, double bottom, double rotate, double offset)
            => OFA.CreateRectangle(left, right, top, bottom, rotate, offset, offset, offset, offset);

        /// <summary>
        /// построение повернутого контура с отступами и разбивкой сторон
        /// </summary>
        /// <param name="distance">размер микросегмента</param>
        /// <param name="midPoints">добавлять середины сторон</param>
        /// <returns>точки контура</returns>
        private static List<UV> CreateContour(double left, double right, double top, double bottom, double rotate, double offsetLeft, double offsetRight, double offsetTop, double offsetBottom, double distance, bool midPoints)
        {
            left -= offsetLeft;
            right += offsetRight;
            top -= offsetTop;
            bottom += offsetBottom;
            double centerU = (left + right) / 2;
            double centerV = (top + bottom) / 2;
            List<UV> corners = new List<UV>();
            corners.Add(new UV(left, top));
            if (midPoints)
                corners.Add(new UV(left, centerV));
            corners.Add(new UV(left, bottom));
            if (midPoints)
                corners.Add(new UV(centerU, bottom));
            corners.Add(new UV(right, bottom));
            if (midPoints)
                corners.Add(new UV(right, centerV));
            corners.Add(new UV(right, top));
            if (midPoints)
                corners.Add(new UV(centerU, top));
            List<UV> result = new List<UV>();
            foreach (UV corner in corners)
                result.Add(OFA.Rotate(corner, rotate));
            OFA.Densify(result, distance, true);
            return result;
        }

        /// <summary>
        /// построение повернутого контура с одинаковым отступом
        /// </summary>
        private static List<UV> CreateContour(double left, double right, double top, double bottom, double rotate, double offset, double distance, bool midPoints)
            => OFA.CreateContour(left, right, top, bottom, rotate, offset, offset, offset, offset, distance, midPoints);

        /// <summary>
        /// получение диапазона координат после изменения угла поворота
        /// </summary>
        /// <param name="points">точки полигона</param>
        /// <param name="alpha">угол поворота</param>
        /// <param name="left">минимальная координата по Х</param>
        /// <param name="right">максимальная координата по Х</param>
        /// <param name="top">минимальная координата по У</param>
        /// <param name="bottom">максимальная координата по У</param>
        private static void GetBounds(List<UV> points, double alpha, out double left, out double right, out double top, out double bottom)
        {
            // Here top is the smallest V and bottom the largest, matching CreateRectangle.
            left = double.MaxValue;
            right = double.MinValue;
            top = double.MaxValue;
            bottom = double.MinValue;

            foreach (UV p in points)
            {
                UV n = OFA.Rotate(p, alpha);
                if (right < n.U) right = n.U;
                if (bottom < n.V) bottom = n.V;
                if (left > n.U) left = n.U;
                if (top > n.V) top = n.V;
            }
        }

        /// <summary>
        /// получение новой системы координат
        /// </summary>
        /// <param name="p">точка</param>
        /// <param name="alpha">угол поворота</param>
        private static UV Rotate(UV p, double alpha)
            => new UV(p.U * Math.Cos(alpha) - p.V * Math.Sin(alpha), p.U * Math.Sin(alpha) + p.V * Math.Cos(alpha));

        /// <summary>
        /// вычисление площади
        /// </summary>
        /// <param name="left">минимальная координата по Х</param>
        /// <param name="right">максимальная координата по Х</param>
        /// <param name="top">минимальная координата по У</param>
        /// <param name="bottom">максимальная координата по У</param>
        internal static double GetArea(double left, double right, double top, double bottom)
            => (right - left) * (bottom - top);

        /// <summary>
        /// получение массива размеров в 4 направлениях
        /// </summary>
        /// <param name="point">точка размещения</param>
        /// <returns>массив разиров в 4х направлениях</returns>
        private static double[] GetClearances(LevelPoint point, double rotate, double left, double right, double top, double bottom, double threshold, double step)
        {
            double[] dist = new double[] { threshold, threshold, threshold, threshold };

            while (dist[0] < 0)
            {
                // The rectangle is built with −rotate to turn the box back from the rotated frame
                // into model coordinates.
                if (new ElementPolygon(point.MarkLocation, OFA.CreateRectangle(left, right, top, bottom, -rotate, dist[0] + step, dist[1], dist[2], dist[3])).Intersects(point))
                    break;
                dist[0] += step;
            }

            while (dist[1] < 0)
            {
                if (new ElementPolygon(point.MarkLocation, OFA.CreateRectangle(left, right, top, bottom, -rotate, dist[0], dist[1] + step, dist[2], dist[3])).Intersects(point))
                    break;
                dist[1] += step;
            }

            while (dist[2] < 0)
            {
                if (new ElementPolygon(point.MarkLocation, OFA.CreateRectangle(left, right, top, bottom, -rotate, dist[0], dist[1], dist[2] + step, dist[3])).Intersects(point))
                    break;
                dist[2] += step;
            }

            while (dist[3] < 0)
            {
                if (new ElementPolygon(point.MarkLocation, OFA.CreateRectangle(left, right, top, bottom, -rotate, dist[0], dist[1], dist[2], dist[3] + step)).Intersects(point))
                    break;
                dist[3] += step;
            }
            return dist;
        }

        /// <summary>
        /// разбивка дуги
        /// </summary>
        /// <param name="curve">кривая</param>
        /// <param name="locations">список параметров</param>
        /// <param name="distance">дистанция</param>
        private static void DivideCurve(Curve curve, List<double> locations, double distance)
        {
            for (int i = 0; i < locations.Count; i += 2)
            {
                XYZ p1 = curve.Evaluate(locations[i], true);
                while (p1.DistanceTo(curve.Evaluate(locations[i + 1], true)) > distance)
                {
                    double temp = (locations[i] + locations[i + 1]) / 2;
                    locations.Insert(i + 1, temp);
                    locations.Insert(i + 1, temp);
                }
            }
        }

        /// <summary>
        /// аппроксимация массива точек
        /// </summary>
        /// <param name="w">массив точек</param>
        /// <param name="distance">размер микросегмента</param>
        /// <param name="close">замкнутость</param>
        internal static void Densify(List<UV> w, double distance, bool close)
        {
            if (close)
                w.Add(w.First());
            for (int i = 1; i < w.Count; i++)
            {
                while (w[i - 1].DistanceTo(w[i]) > distance)
                    w.Insert(i, w[i - 1].Add(w[i]).Divide(2));
            }
            if (close)
                w.RemoveAt(w.Count - 1);
        }
    }
}
