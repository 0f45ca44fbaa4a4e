/*
 * Fits a two-variable polynomial to datalogger measurement points by weighted least squares, then
 * derives hysteresis and stability figures from the fit residuals. AproximaceMNC builds a design
 * matrix from the points in Body and solves it by singular value decomposition: svdcmp runs first,
 * small singular values are zeroed, then svbksb solves. The matrix columns are powers of scaled Up
 * and Ut, weighted by Vaha and optionally by pressure. It writes the coefficients to Koef and each
 * point's fitted value and residual back into Body. Analyza then marks each point's temperature
 * and pressure trend and pairs points at matching conditions to compute PH, TH and STAB from the
 * residuals ChApx. Because Analyza reads ChApx, which AproximaceMNC fills, and AproximaceMNC
 * resets PH, TH and STAB to NaN, the fit has to run before the analysis.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.ConstrainedExecution;

namespace AnalyzaDatNameSpace
{
    /// <summary>
    /// Holds the measurement points and the fit settings; the caller fills Body and sets StupenX,
    /// StupenY, SpecPripad and OptimalizovatProMH before calling AproximaceMNC.
    /// </summary>
    internal class AnalyzaDat
    {
        /// <summary>
        /// Both public methods rewrite its entries in place; Bod is a struct, so each edit is made
        /// on a copy and stored back by index.
        /// </summary>
        public Collection<Bod> Body;
        /// <summary>
        /// Highest powers of Up (StupenX) and Ut (StupenY); Koef gets the dimensions [StupenX + 1,
        /// StupenY + 1].
        /// </summary>
        public int StupenX, StupenY;
        /// <summary>
        /// 0 uses every Up^l * Ut^j term; 2 uses a fixed 17-term subset and needs both degrees
        /// equal to 4; any other value makes AproximaceMNC return -2.
        /// </summary>
        public int SpecPripad;
        /// <summary>
        /// When true, each row of the fit is scaled by the largest pressure divided by the point's
        /// own pressure.
        /// </summary>
        public bool OptimalizovatProMH;
        /// <summary>
        /// Koef[l, j] multiplies Up^l * Ut^j; it is set to an empty 0x0 array whenever
        /// AproximaceMNC fails.
        /// </summary>
        public double[,] Koef;

        /// <summary>
        /// Singular values below TOL times the largest one are set to zero; e.g. a largest value of
        /// 250 gives a cut-off of 2.5e-6.
        /// </summary>
        private double TOL = 1.0e-8;     //tolerance used on matrix SVD

        //Tato struktura obsahuje data všech měření z dataloggeru
        public struct Bod
        {
            public int Operace;	//index operace ze statistiky cidel, indexováno od 0
            public double Tepl;	//teplota AP
            public double Tlak;	//tlak AP
            public double Etalon;	//Hodnota CTR vypocitana z etalonu
            /// <summary>
            /// Points with Vaha &lt;= 0 give all-zero rows in the fit and are left out of the
            /// scaling maxima.
            /// </summary>
            public double Vaha;
            /// <summary>
            /// Up and Ut are the two polynomial inputs, raised to powers l and j of Koef[l, j].
            /// </summary>
            public double Up;
            public double Ut;
            public double ApxX;	//z koeficientů získaná koeficientu
            public double ChApx;	//rozdíl mezi Etalonem a Aproximací
            /// <summary>
            /// Trend flags set by Analyza, each -1, 0 or +1: GradT for temperature, GradP for
            /// pressure.
            /// </summary>
            public int GradT;
            public int GradP;
            /// <summary>
            /// Temperature at which the point's current temperature level began; Analyza uses it to
            /// decide which points share a level.
            /// </summary>
            public double TeplEkv;
            /// <summary>
            /// Results of Analyza (pressure hysteresis, thermal hysteresis, stability); NaN where
            /// no matching point was found.
            /// </summary>
            public double PH;
            public double TH;
            public double STAB;
        }

        //Class constructor.
        public AnalyzaDat()
        {
            Body = new System.Collections.ObjectModel.Collection<Bod>();
            // Degree 1 in each variable gives a four-term fit: 1, Ut, Up and Up * Ut.
            StupenX = StupenY = 1;
            SpecPripad = 0;
            OptimalizovatProMH = false;
        }

        //Vrací x na i
        private double IntPower(double x, int i)
        {
            // Multiplies x by itself i times, so i = 0 or any negative i gives 1; e.g. x = 2, i =
            // 3 gives 8.
            int j;
            double z = 1;
            for (j = 0; j < i; j++)
            {
                z *= x;
            }
            return z;
        }

        //Funkce vrací vypočtenou hodnotu v bodě x, y polynomu o řádu StupenXMax a StupenYMax, jehož
        //koeficienty jsou uloženy v poli Koef[x][y]
        private double VypocitejPolynom(double[,] Koef, double X, double Y)
        {
            // Sums Koef[a, b] * X^a * Y^b over every entry; e.g. Koef = {{1, 2}, {3, 4}} at X = 2,
            // Y = 1 gives 1 + 2 + 6 + 8 = 17.
            int a, b;
            double Z = 0;

            for (a = 0; a <= Koef.GetUpperBound(0); a++)
            {
                for (b = 0; b <= Koef.GetUpperBound(1);b++)
                {
                    Z += Koef[a, b] * IntPower(X, a) * IntPower(Y, b);
                }
            }

            return Z;
        }



        //Optimalizační sub-algoritmy pro výpočet MHJ
        //===============================================================================

        private double SIGN(double a, double b)
        {
            // Returns the magnitude of a with the sign of b, counting b = 0 as positive; the SVD
            // uses it to choose the Householder sign that avoids cancellation.
            if(b >= 0.0)
            {
                return Math.Abs(a);
            }
            else
            {
                return -Math.Abs(a);
            }
        }


        private double DMAX(double a, double b)
        {
            if (a > b)
            {
                return a;
            }
            else
            {
                return b;
            }
        }

        private int IMIN(int a, int b)
        {
            if (a < b)
            {
                return a;
            }
            else
            {
                return b;
            }
        }

        private double pythag(double a, double b)
        {
            // Computes sqrt(a^2 + b^2) by factoring out the larger magnitude so the squares cannot
            // overflow; e.g. a = 3, b = 4 gives 4 * sqrt(1 + 0.5625) = 5, and two zeros give 0
            // without dividing.
            double absa, absb;
            absa = Math.Abs(a);
            absb = Math.Abs(b);
            if (absa > absb)
            {
                return absa * Math.Sqrt(1.0 + (absb / absa) * (absb / absa));
            }
            else
            {
                return (absb == 0.0 ? 0.0 : absb * Math.Sqrt(1.0 + (absa / absb) * (absa / absb)));
            }
        }

        //===============================================================================

        //Solves A*X = B for a vector X.
        private void svbksb(double[,] u, double[] w, double[,] v, int m, int n, double[] b, double[] x)
        {
            // Arrays are 1-based with index 0 unused. Computes x = V * diag(1/w) * U^T * b, so
            // singular values zeroed by the caller drop out and x is the least-squares solution
            // over the remaining directions.
            int jj, j, i;
            double s;
            double[] tmp = new double[n + 1];

            for (j = 1; j <= n; j++)
            {
                s = 0.0;
                // A zero singular value contributes 0 instead of causing a division by zero.
                if (w[j] != 0.0)
                {
                    for (i = 1; i <= m; i++)
                    {
                        s += u[i, j] * b[i];
                    }

                    s /= w[j];
                }

                tmp[j] = s;
            }

            // Second pass multiplies by V to map the result back to the coefficient basis.
            for (j = 1; j <= n; j++)
            {
                s = 0.0;
                for (jj = 1; jj <= n; jj++)
                {
                    s += v[j, jj] * tmp[jj];
                }
                x[j] = s;
            }
        }

        //SVD algorithm including Givens transformation
        //http://www.cplusplus.com/forum/beginner/163015/
        //http://www.cplusplus.com/forum/beginner/16071/
        private int svdcmp(double[,] a, int m, int n, double[] w, double[,] v)
        {
            // Decomposes the 1-based m x n matrix a into U * diag(w) * V^T: a is overwritten by U,
            // w receives the singular values and v receives V, not transposed. Returns 0 on
            // success and -1 when a singular value does not converge within 30 iterations.
            int flag, i, its, j, jj, k, l;
            double c, f, h, s, x, y, z, scale;
            double anorm, g;
            int nm = 0;
            // rv1d holds the superdiagonal of the bidiagonal form between the phases.
            double[] rv1d = new double[n + 1];

            l = 0;
            nm = 0;

            g = scale = anorm = 0.0;

            // Phase 1: Householder reflections on columns and then on rows reduce a to bidiagonal
            // form, with the diagonal going to w and the superdiagonal to rv1d.
            for (i = 1; i <= n; i++)
            {
                l = i + 1;
                rv1d[i] = scale * g;
                g = s = scale = 0.0;

                if (i <= m)
                {
                    for (k = i; k <= m; k++)
                    {
                        scale += Math.Abs(a[k, i]);
                    }

                    // An all-zero column is skipped and leaves w[i] = 0.
                    if (scale != 0.0)
                    {
                        for (k = i; k <= m; k++)
                        {
                            a[k, i] /= scale;
                            s += a[k, i] * a[k, i];
                        }
                        f = a[i, i];
                        g = -SIGN(Math.Sqrt(s), f);
                        h = f * g - s;
                        a[i, i] = f - g;

                        for (j = l; j <= n; j++)
                        {
                            s = 0.0;
                            for (k = i; k <= m; k++)
                            {
                                s += a[k, i] * a[k, j];
                            }

                            f = s / h;

                            for (k = i; k <= m; k++)
                            {
                                a[k, j] += f * a[k, i];
                            }
                        }

                        for (k = i; k <= m; k++)
                        {
                            a[k, i] *= scale;
                        }
                    }
                }

                w[i] = scale * g;
                g = s = scale = 0.0;

                if (i <= m && i != n)
                {
                    for (k = l; k <= n; k++)
                    {
                        scale += Math.Abs(a[i, k]);
                    }

                    if (scale != 0.0)
                    {
                        for (k = l; k <= n; k++)
                        {
                            a[i, k] /= scale;
                            s += a[i, k] * a[i, k];
                        }

                        f = a[i, l];
                        g = -SIGN(Math.Sqrt(s), f);
                        h = f * g - s;
                        a[i, l] = f - g;

                        for (k = l; k <= n; k++)
                        {
                            rv1d[k] = a[i, k] / h;
                        }

                        for (j = l; j <= m; j++)
                        {
                            s = 0.0;

                            for (k = l; k <= n; k++)
                            {
                                s += a[j, k] * a[i, k];
                            }

                            for (k = l; k <= n; k++)
                            {
                                a[j, k] += s * rv1d[k];
                            }
                        }

                        for (k = l; k <= n; k++)
                        {
                            a[i, k] *= scale;
                        }
                    }
                }
                // anorm keeps the largest |w| + |rv1d| as the scale for the later tests, where a
                // value that leaves anorm unchanged when added counts as zero.
                anorm = DMAX(anorm, (Math.Abs(w[i]) + Math.Abs(rv1d[i])));
            }

            // Phase 2: accumulates the right-hand transformations into v, from the last column
            // back.
            for (i = n; i >= 1; --i)
            {
                if (i < n)
                {
                    if (g != 0.0)
                    {
                        for (j = l; j <= n; j++)
                        {
                            v[j, i] = (a[i, j] / a[i, l]) / g;
                        }

                        for (j = l; j <= n; j++)
                        {
                            s = 0.0;

                            for (k = l; k <= n; k++)
                            {
                                s += a[i, k] * v[k, j];
                            }

                            for (k = l; k <= n; k++)
                            {
                                v[k, j] += s * v[k, i];
                            }
                        }
                    }

                    for (j = l; j <= n; j++)
                    {
                            v[j, i] = v[i, j] = 0.0;
                    }
                }

                v[i, i] = 1.0;
                g = rv1d[i];
                l = i;
            }

            // Phase 3: accumulates the left-hand transformations in place, turning a into U;
            // columns with a zero singular value are cleared and then get 1 on the diagonal.
            for (i = IMIN(m, n); i >= 1; --i)
            {
                l = i + 1;
                g = w[i];

                for (j = l; j <= n; j++)
                {
                    a[i, j] = 0;
                }

                if (g != 0.0)
                {
                    g = 1.0 / g;

                    for (j = l; j <= n; j++)
                    {
                        s = 0.0;

                        for (k = l; k <= m; k++)
                        {
                            s += a[k, i] * a[k, j];
                        }

                        f = (s / a[i, i]) * g;

                        for (k = i; k <= m; k++)
                        {
                            a[k, j] += f * a[k, i];
                        }
                    }

                    for (j = i; j <= m; j++)
                    {
                        a[j, i] *= g;
                    }
                }
                else
                {
                    for(j = i; j <= m; j++)
                    {
                        a[j, i] = 0.0;
                    }
                }

                ++a[i, i];
            }

            // Phase 4: diagonalises the bidiagonal form one singular value at a time from the
            // bottom, with up to 30 implicit-shift QR sweeps for each k.
            for (k = n; k >= 1; k--)
            {
                for (its = 1; its <= 30; its++)
                {
                    flag = 1;

                    // Searches for the split point l; rv1d[1] is 0 from phase 1 and is reset to 0
                    // after sweeps starting at l = 1, so the search stops at l = 1 before w[0]
                    // would be read.
                    for (l = k; l >= 1; l--)
                    {
                        nm = l - 1;

                        if ((Math.Abs(rv1d[l]) + anorm) == anorm)
                        {
                            flag = 0;
                            break;
                        }
                        if ((Math.Abs(w[nm]) + anorm) == anorm)
                        {
                            break;
                        }
                    }
                    // flag stays 1 when w[l - 1] is negligible; rv1d[l..k] is then cancelled by
                    // rotations applied to columns nm and i of U.
                    if (flag != 0)
                    {
                        c = 0.0;
                        s = 1.0;

                        for (i = l; i <= k; i++)
                        {
                            f = s * rv1d[i];
                            rv1d[i] = c * rv1d[i];

                            if ((Math.Abs(f) + anorm) == anorm)
                            {
                                break;
                            }

                            g = w[i];
                            h = pythag(f, g);

                            w[i] = h;
                            h = 1.0 / h;

                            c = g * h;
                            s = -f * h;

                            for (j = 1; j <= m; j++)
                            {
                                y = a[j, nm];
                                z = a[j, i];
                                a[j, nm] = y * c + z * s;
                                a[j, i] = z * c - y * s;
                            }
                        }
                    }
                    z = w[k];

                    // Converged when the split lies at k itself; a negative singular value is made
                    // positive by negating column k of V, which leaves U * diag(w) * V^T
                    // unchanged.
                    if (l == k)
                    {
                        if (z < 0.0)
                        {
                            w[k] = -z;
                            for (j = 1; j <= n; j++)
                            {
                                v[j, k] = -v[j, k];
                            }
                        }

                        break;
                    }

                    // After 30 sweeps without convergence the whole decomposition is abandoned.
                    if (its == 30)
                    {
                        return -1;
                    }

                    // The shift is taken from the bottom 2x2 block of the bidiagonal matrix.
                    x = w[l];
                    nm = k - 1;
                    y = w[nm];
                    g = rv1d[nm];
                    h = rv1d[k];
                    f = ((y - z) * (y + z) + (g - h) * (g + h)) / (2.0 * h * y);
                    g = pythag(f, 1.0);
                    f = ((x - z) * (x + z) + h * ((y / (f + SIGN(g, f))) - h)) / (x * 1.0);

                    c = s = 1.0;

                    // One QR sweep from l to k: paired Givens rotations chase the bulge down,
                    // updating V on the right and U on the left.
                    for (j = l; j <= nm; j++)
                    {
                        i = j + 1;
                        g = rv1d[i];
                        y = w[i];
                        h = s * g;
                        g = c * g;
                        z = pythag(f, h);
                        rv1d[j] = z;
                        c = f / z;
                        s = h / z;
                        f = x * c + g * s;
                        g = g * c - x * s;
                        h = y * s;
                        y = y * c;

                        for (jj = 1; jj <= n; jj++)
                        {
                            x = v[jj, j];
                            z = v[jj, i];
                            v[jj, j] = (x * c) + (z * s);
                            v[jj, i] = (z * c) - (x * s);
                        }
                        z = pythag(f, h);
                        w[j] = z;
                        // When z is 0 the rotation angle is arbitrary, and the previous c and s
                        // are kept.
                        if (z != 0.0)
                        {
                            z = 1.0 / z;
                            c = f * z;
                            s = h * z;
                        }

                        f = (c * g) + (s * y);
                        x = (c * y) - (s * g);

                        for (jj = 1; jj <= m; jj++)
                        {
                            y = a[jj, j];
                            z = a[jj, i];
                            a[jj, j] = (y * c) + (z * s);
                            a[jj, i] = (z * c) - (y * s);
                        }
                    }
                    // Ends the sweep by clearing rv1d[l] and storing the new last superdiagonal
                    // and diagonal values.
                    rv1d[l] = 0.0;
                    rv1d[k] = f;
                    w[k] = x;
                }
            }
            return 0;
        }

        //Funkce vypoci aproximaci Merice Hustoty Prostředí, jejimz vysledkem jsou hodnoty
        //jednotlivých koeficienů polynomu, uložené do pole Koef[0..StupenY][0..StupenX]
        //Polynom je vyjádřen jako:
        //
        // H = Coef[0,0]+Coef[0,1]*T+Coef[0,2]*T^2+...
        //              +Coef[1,0]*P+Coef[1,1]*T*P+...
        //              +Coef[2,0]*P^2+Coef[2,1]*T*P^2+...
        //
        //Funkce vrací: 0 - vše v poradku
        //               -1 - aproximace nelze nalézt - malý konec(málo bodů)
        //               -2 - aproximace nelze nalézt - neznámy typ speciálního případu
        //
        //Funkce převzata z Numerical Recipes in C: The Art of Scientific Computing (ISBN 0-521-43108-5)
        public int AproximaceMNC()
        {
            int i, j, k, l, M, N;
            double wmax, wmin, thresh;
            double[,] U;
            double[,] V;
            double[] W;
            double[] X;
            double[] Y;
            double Up, AgW, MaxUp, MaxUt, MaxAgW;
            int[,] stat = new int[5, 5];
            Bod Data;
            
            // One row per point, including points that end up as zero rows.
            N = Body.Count;

            //nastaveni stupne polynomu
            switch (SpecPripad)
            {
                case 0:
                    // Full grid of terms; e.g. StupenX = 2 and StupenY = 1 give 3 * 2 = 6
                    // unknowns.
                    M = (StupenX + 1) * (StupenY + 1);
                    break;
                case 2:
                    // The fixed mask below only covers a 5x5 grid, so any other degrees are
                    // refused.
                    if(StupenX != 4 || StupenY != 4)
                    {
                        Koef = new double[0, 0];
                        return -2;
                    }
                    // 17 is the count of ones in stat (5 + 5 + 3 + 2 + 2); a term with stat 0,
                    // e.g. Up^2 * Ut^3, gets no column and stays 0 in Koef.
                    M = 17;
                    stat[0, 0] = 1;
                    stat[0, 1] = 1;
                    stat[0, 2] = 1;
                    stat[0, 3] = 1;
                    stat[0, 4] = 1;

                    stat[1, 0] = 1;
                    stat[1, 1] = 1;
                    stat[1, 2] = 1;
                    stat[1, 3] = 1;
                    stat[1, 4] = 1;

                    stat[2, 0] = 1;
                    stat[2, 1] = 1;
                    stat[2, 2] = 1;
                    stat[2, 3] = 0;
                    stat[2, 4] = 0;

                    stat[3, 0] = 1;
                    stat[3, 1] = 1;
                    stat[3, 2] = 0;
                    stat[3, 3] = 0;
                    stat[3, 4] = 0;

                    stat[4, 0] = 1;
                    stat[4, 1] = 1;
                    stat[4, 2] = 0;
                    stat[4, 3] = 0;
                    stat[4, 4] = 0;
                    
                break;
            default:
		        Koef = new double[0, 0];
                return -2;
            }
            
            // Every size is one larger because the SVD routines index from 1.
            U = new double[N + 1, M + 1];
            V = new double[M + 1, M + 1];
            W = new double[M + 1];
            X = new double[M + 1];
            Y = new double[N + 1];

            // Largest magnitudes of Up, Ut and Tlak, taken only over points with positive weight.
            MaxUp = MaxUt = MaxAgW = 0;
            for(k = 0; k < N; k++)
            {
                if(Body[k].Vaha > 0.0)
                {
		            if(MaxUp < Math.Abs(Body[k].Up))
		            {
			            MaxUp = Math.Abs(Body[k].Up);
                    }

		            if(MaxUt < Math.Abs(Body[k].Ut))
		            {
			            MaxUt = Math.Abs(Body[k].Ut);
                    }

		            if(MaxAgW < Math.Abs(Body[k].Tlak))
		            {
			            MaxAgW = Math.Abs(Body[k].Tlak);
                    }
                }
            }

	        // Up and Ut are multiplied by 1/max so the scaled values lie in [-1, 1] and high
	        // powers stay bounded; a maximum of 0 gives a factor of 1. E.g. max |Up| = 2 gives
	        // MaxUp = 0.5, so Up = 1.6 enters as 0.8.
	        if(MaxUp != 0.0)
            {
		        MaxUp = 1.0 / MaxUp;
            }
            else
            {
		        MaxUp = 1.0;
            }

	        if(MaxUt != 0.0)
            {
		        MaxUt = 1.0 / MaxUt;
            }
            else
            {
		        MaxUt = 1.0;
            }

            //naplneni tabulek pro procedure SVD
            for(k = 1; k <= N; k++)
            {
                i = 1;

                // E.g. MaxAgW = 10 and Tlak = 2 give AgW = 5, so low-pressure points weigh more;
                // the factor scales both the row and Y.
                if(OptimalizovatProMH == true)
                {
                    AgW = MaxAgW / Body[k-1].Tlak;
                }
                else
                {
                    AgW = 1.0;
                }

                // Columns are filled with l outer and j inner; reading X back into Koef below uses
                // the same order, because i and k count the same kept terms.
                for(l = 0; l <= StupenX; l++)
                {
                    for(j = 0; j <= StupenY; j++)
                    {
                        if(SpecPripad == 0 || stat[l, j] == 1)
                        {
                            // A point with NaN in Up, Ut or Etalon, or with Vaha <= 0, still
                            // advances i, which keeps the columns aligned and gives an all-zero
                            // row that adds nothing to the fit.
                            if(Double.IsNaN(Body[k-1].Up) == false && Double.IsNaN(Body[k-1].Ut) == false && Double.IsNaN(Body[k-1].Etalon) == false && Body[k-1].Vaha > 0.0)
                            {
		                        U[k, i++] = Body[k-1].Vaha * IntPower(Body[k-1].Up * MaxUp, l) * IntPower(Body[k-1].Ut * MaxUt, j) * AgW;
                            }
                            else
                            {
                                U[k, i++] = 0.0;
                            }
                        }
                    }
                }

                if(Double.IsNaN(Body[k - 1].Etalon) == false && Body[k-1].Vaha > 0.0)
                {
	                Y[k] = Body[k-1].Etalon * AgW;
                }
                else
                {
                    Y[k] = 0.0;
                }
            }

            // Singular Value Decomposition
            if (svdcmp(U, N, M, W, V) < 0)
            {
                Koef = new double[0, 0];
                return -1;
            }

	        // vynulovani singularnich hodnot
	        wmax = 0.0;
            // Values below TOL times the largest singular value are treated as exactly zero, so
            // nearly dependent columns are dropped instead of producing huge coefficients.
            for (i = 1; i <= M; i++)
            {
                if (W[i] > wmax)
                {
                    wmax = W[i];
                }
            }

            thresh = TOL * wmax;

            for (i = 1; i <= M; i++)
            {
                if (W[i] < thresh)
                {
                    W[i] = 0.0;
                }
            }

            //Vypocet resiteluneho systemu
            svbksb(U, W, V, N, M, Y, X);

            //Koeficienty polynomu Hustoty
            Koef = new double[StupenX+1, StupenY+1];
            k = 1;		//Prihlasovaci proměnná do X[]

		    for(l = 0; l <= StupenX; l++)
            {
                for(j = 0; j <= StupenY; j++)
                {
                    if(SpecPripad == 0 || stat[l, j] == 1)
                    {
                        // Undoes the input scaling: a coefficient X fitted for (Up * MaxUp)^l *
                        // (Ut * MaxUt)^j becomes X * MaxUp^l * MaxUt^j for raw inputs; e.g. X = 3,
                        // MaxUp = 0.5, l = 2 gives 0.75.
                        Koef[l, j] = X[k++] * IntPower(MaxUp, l) * IntPower(MaxUt, j);
                    }
                }
            }

            //Vypocet rozdilu Aproximace a Etalonu
	        for(k = 0; k < N; k++)
            {
                Data = Body[k];
                // Every point with numeric Up and Ut, zero-weight ones included, gets the
                // polynomial at its raw inputs in ApxX and ApxX - Etalon in ChApx; masked-out
                // terms add 0 because Koef starts zeroed. Points with NaN inputs keep their
                // previous ApxX and ChApx.
                if(Double.IsNaN(Body[k].Up) == false && Double.IsNaN(Body[k].Ut) == false)
                {
                    Up = 0;
                    for(l = 0; l <= StupenX; l++)
                    {
                        for(j = 0; j <= StupenY; j++)
                        {
                            Up += Koef[l, j] * IntPower(Body[k].Up, l) * IntPower(Body[k].Ut, j);
                        }
                    }

                    Data.ApxX = Up;
                    Data.ChApx = Up - Body[k].Etalon;
                }

                // Earlier analysis results were computed from the old residuals, so they are
                // cleared.
                Data.PH = Double.NaN;
                Data.TH = Double.NaN;
                Data.STAB = Double.NaN;
                Body[k] = Data;
            }

            return 0;
        }

        //Algoritm vytvoří ze záznamdu všech měření dataloggeru statistické hodnoty
        //pro MHP, MHT a STA
        public int Analyza()
        {
            int i, j, GT;
            double LastX, Limit;
            double PT, LT, PP, LP;
            double TempStab, TempLimit;
            Bod Data, Data2;

            // TempStab: temperatures within 3 of a level's starting temperature belong to that
            // level. TempLimit: pressures differing by less than 1 % of the largest pressure count
            // as equal.
            TempStab = 3;
            TempLimit = 0.01;

            // An empty Body returns -1; otherwise the method returns 0.
            if (Body.Count < 1)
            {
                return -1;
            }

            LP = Double.PositiveInfinity;
            PP = Double.NegativeInfinity;
            LT = Double.PositiveInfinity;
            PT = Double.NegativeInfinity;

            foreach (Bod iTemp in Body)
            {
                if (iTemp.Tlak < LP)
                {
                    LP = iTemp.Tlak;
                }
                if (iTemp.Tlak > PP)
                {
                    PP = iTemp.Tlak;
                }
                if (iTemp.Tepl < LT)
                {
                    LT = iTemp.Tepl;
                }
                if (iTemp.Tepl > PT)
                {
                    PT =iTemp.Tepl;
                }
            }

            // PP divides every relative pressure test below; it is set to 1 when the largest
            // pressure is 0, so those divisions stay finite.
            if (PP == 0.0)
            {
                PP = 1.0;
            }

            //Priznaky gradientu teploty a Gradientu tlaku
            LastX = Double.NegativeInfinity;
            // GT tracks the current Operace; -1 differs from any index counted from 0, so the
            // first point starts a new operation and level.
            GT = -1;

            for (i = 0; i < Body.Count; i++)
            {
                Data = Body[i];
	
                // A new level starts when the operation changes or the temperature moves more than
                // 3 from LastX; with LastX at -infinity this holds at i = 0 for a finite
                // temperature, so the else branch does not read Body[-1].
                if (Math.Abs(Body[i].Tepl - LastX) > TempStab || Data.Operace != GT)
                {
                    if (Data.Operace != GT)
                    {
                        // At the start of an operation there is no previous level, so the trend
                        // comes from the absolute temperature: below 1 gives -1, above 39 gives
                        // +1, otherwise 0.
                        GT = Data.Operace;
                        Data.GradT = 0;
                        if (Data.Tepl < 1.0)
                        {
                            Data.GradT = -1;
                        }
                        if(Data.Tepl > 39)
                        {
                            Data.GradT = 1;
                        }
                    }
                    else
                    {
                        // Within one operation the trend is the sign of the jump; e.g. levels 20
                        // then 25 give +1, and 25 becomes the new LastX.
                        Data.GradT = Math.Sign(Data.Tepl - LastX);
                    }
                    LastX = Data.Tepl;
                    j = 1;
                }
                else
                {
                    // Small changes inherit the previous point's already updated trend; e.g. 20,
                    // 21 and 22.5 all stay on the level that started at 20.
                    Data.GradT = Body[i-1].GradT;
                    j = 0;
                }
               
                Data.TeplEkv = LastX;
                Data.GradP = 0;
                
                // A pressure trend is only looked for while the temperature holds its level (j ==
                // 0). E.g. with PP = 100, Tlak going from 50 to 52 gives 0.02 > 0.01, so GradP =
                // +1.
                if(j == 0  && i > 0 && Math.Abs(Data.Tlak - Body[i-1].Tlak) / PP > TempLimit)
                {
                    Data.GradP = Math.Sign(Data.Tlak - Body[i-1].Tlak);
                }

                // Otherwise the change to the next point is used, if that point's temperature is
                // within 3 of this one, so the first point of a pressure ramp is marked too.
                if (Data.GradP == 0 && i < Body.Count - 1 && Math.Abs(Body[i+1].Tepl - Data.Tepl) <= TempStab)
                {
                    if (Math.Abs(Body[i + 1].Tlak - Data.Tlak) / PP > TempLimit)
                    {
                        Data.GradP = Math.Sign(Body[i+1].Tlak - Data.Tlak);
                    }
                }
                Body[i] = Data;
            }

            //Vymazani statistickych dat
            for (i = 0; i < Body.Count; i++)
            {
                // Clears earlier PH, TH and STAB so every pass below starts from NaN.
                Data = Body[i];
                Data.PH = Data.TH = Data.STAB = Double.NaN;
                Body[i] = Data;
            }

            //PRESSURE HYSTERESIS
            for (i = 0; i < Body.Count; i++)
            {
                Data = Body[i];
                // This NaN is only stored when a match is found, so a PH set on this point as the
                // later partner of an earlier point survives unless this point finds its own
                // partner.
                Data.PH = Double.NaN;
                j = i + 1;

                // Scans forward while the level and operation stay the same, and takes the first
                // point at equal pressure with the opposite pressure trend. Both points get PH =
                // (later ChApx - earlier ChApx) * earlier GradP; e.g. a point rising at 50 with
                // ChApx 0.10 and one falling at 50.3 with ChApx 0.16, with PP = 100, both get PH =
                // 0.06.
                if (Data.GradP != 0)
                {
                    for (; j < Body.Count; j++)
                    {
                        if ((Math.Abs(Data.TeplEkv - Body[j].TeplEkv) >= TempStab) || (Data.Operace != Body[j].Operace))
                        {
                            break;
                        }
                        Data2 = Body[j];

                        if (Math.Abs(Data.Tlak - Data2.Tlak) / PP < TempLimit && Data.GradP == -Data2.GradP)
                        {
                            Data.PH = Data2.PH = (Data2.ChApx - Data.ChApx) * Data.GradP;
                            Body[i] = Data;
                            Body[j] = Data2;
                            break;
                        }
                    }
                }
            }

            //TERMAL HYSTERESIS
	        for(i = 0; i < Body.Count; i++)
            {
                Data = Body[i];
                Data.TH = double.NaN;
                j = i + 1;

                // Takes the first later point with TeplEkv within 3, the opposite temperature
                // trend, equal pressure, the same pressure trend and the same operation. Unlike
                // PH, the scan skips non-matching points instead of stopping, and only point i
                // gets TH = (later ChApx - ChApx) * GradT.
                if (Data.GradT != 0)
                {
                    for (; j < Body.Count; j++)
                    {
                        Data2 = Body[j];
                        if (Math.Abs(Data.TeplEkv - Data2.TeplEkv) >= TempStab)
                        {
                            continue;
                        }

                        if (Data.GradT != -Data2.GradT)
                        {
                            continue;
                        }

                        if (Math.Abs(Data.Tlak - Data2.Tlak) / PP >= TempLimit)
                        {
                            continue;
                        }

                        if(Data.GradP != Data2.GradP)
                        {
                            continue;
                        }

                        if(Data.Operace != Body[j].Operace)
                        {
                            continue;
                        }

                        Data.TH = (Data2.ChApx - Data.ChApx) * Data.GradT;
                        Body[i] = Data;

                        break;
                    }
                }
            }

            //STABILITA
            for (i = 0; i < Body.Count; i++)
            {
                Data = Body[i];
                Data.STAB = double.NaN;
                j = i + 1;

                // Compares the point with every later point that has the same temperature trend
                // and otherwise the TH conditions, and keeps the difference with the largest
                // magnitude, the first one on ties; e.g. 0.02, -0.05 and 0.04 give -0.05. Without
                // a match, or with GradT = 0, STAB stays NaN.
                if (Data.GradT != 0)
                {
                    for (; j < Body.Count;j++)
                    {
                        Data2 = Body[j];
                        if (Math.Abs(Data.TeplEkv - Data2.TeplEkv) >= TempStab)
                        {
                            continue;
                        }
                        if (Data.GradT != Data2.GradT)
                        {
                            continue;
                        }
                        if (Math.Abs(Data.Tlak - Data2.Tlak) / PP >= TempLimit)
                        {
                            continue;
                        }
                        if (Data.GradP != Data2.GradP)
                        {
                            continue;
                        }
                        if (Data.Operace != Body[j].Operace)
                        {
                            continue;
                        }

                        Limit = Data2.ChApx - Data.ChApx;
                        if (double.IsNaN(Data.STAB))
                        {
                            Data.STAB = Limit;
                        }

                        if(Math.Abs(Limit) > Math.Abs(Data.STAB))
                        {
                            Data.STAB = Limit;
                        }
                    }
                }
                Body[i] = Data;
            }

            return 0;
        }

    }
}
