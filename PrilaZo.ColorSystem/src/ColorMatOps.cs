/*
 * Static matrix helpers that build and combine 5×5 color matrices in the row-vector layout of
 * ColorMatrix, where row 4 holds offsets. ColorMatOps only forwards to CMatOps, which offers a hue
 * rotation that turns colors about the grey axis and a saturation step that blends each color with
 * a weighted grey. Every public operation builds a temporary matrix and multiplies it onto the
 * right of the caller's matrix, replacing the caller's array reference with a newly allocated
 * product. Callers must pass jagged arrays of five rows with five entries each.
 */
using System;

namespace PrilaZo.ColorSystem
{
	/// <summary>
	/// Errechnet einige Farbaspekte und fasst die Funktionen aus der CMatOps Klasse
	/// zusammen.
	/// </summary>
	internal class ColorMatOps
	{
		/// <summary>ColorMatOps sollte nicht instanziiert werden!</summary>
		private ColorMatOps() { }

		/// <summary>
		/// Bereitest eine Colormatrix um Farbtöne oder auch Farbwinkel zu ändern.
		/// </summary>
		internal static void CalcHue(float hue, ref float[][] m) 
		{ 
			CMatOps.huerotatemat(ref m, hue); 
		}
		/// <summary>
		/// Bereitet die Colormatrix um die Farbsättigung zu ändern.
		/// </summary>
		internal static void CalcSat(float sat, ref float[][] m) 
		{ 
			CMatOps.saturatemat(ref m, sat); 
		}
	}

	/// <summary>
	/// Stellt die Routinen für die ColorRanpper Farbaspekte zur Verfügung.
	/// </summary>
	internal class CMatOps {
		/// <summary>
		/// Weights for the weighted grey; they sum to 1.0, so a pure grey stays unchanged through
		/// saturatemat.
		/// </summary>
		private const float RLUM = 0.3086f;
		private const float GLUM = 0.6094f;
		private const float BLUM = 0.0820f;
		private const float EEEE = 1f;
		private CMatOps() { }

		/// <summary>
		/// Transforms (x, y, z, u) as a row vector, adding row 4 as an offset.
		/// </summary>
		private static void xformpnt(float[][] matrix, float x, float y, float z, float u, out float tx, out float ty, out float tz, out float tu) { 
			tx = x*matrix[0][0] + y*matrix[1][0] + z*matrix[2][0] + u*matrix[3][0] + matrix[4][0]; 
			ty = x*matrix[0][1] + y*matrix[1][1] + z*matrix[2][1] + u*matrix[3][1] + matrix[4][1]; 
			tz = x*matrix[0][2] + y*matrix[1][2] + z*matrix[2][2] + u*matrix[3][2] + matrix[4][2]; 
			tu = x*matrix[0][3] + y*matrix[1][3] + z*matrix[2][3] + u*matrix[3][3] + matrix[4][3]; 
		}

		/// <summary>
		/// Computes c = b·a, so a acts after b in row-vector use; the product is formed in temp and
		/// copied into a fresh c, so passing the same variable as b and c is harmless.
		/// </summary>
		private static void matrixmult(float[][] a, float[][] b, out float[][] c) {
			c = new float[5][];
			c[0] = new float[5];
			c[1] = new float[5];
			c[2] = new float[5];
			c[3] = new float[5];
			c[4] = new float[5];

			int x,y;
			float[][] temp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };
			for(y=0;y<5;y++) {
				for(x=0;x<5;x++) {
					temp[y][x] = b[y][0] * a[0][x] + b[y][1] * a[1][x] + b[y][2] * a[2][x] + b[y][3] * a[3][x] + b[y][4] * a[4][x];
				}	
			}
			for(y=0;y<5;y++) for(x=0;x<5;x++) c[y][x] = temp[y][x];	
		}

		/// <summary>
		/// Erstellt eine "neutrale" Colormatrix.
		/// </summary>
		public static void identmat(ref float[][] matrix) { 
			// Writes into the existing rows rather than allocating, so matrix must already have
			// five rows of five.
			matrix[0][0] = 1;	matrix[0][1] = 0;	matrix[0][2] = 0;	matrix[0][3] = 0;	matrix[0][4] = 0;
			matrix[1][0] = 0;	matrix[1][1] = 1;	matrix[1][2] = 0;	matrix[1][3] = 0;	matrix[1][4] = 0;
			matrix[2][0] = 0;	matrix[2][1] = 0;	matrix[2][2] = 1;	matrix[2][3] = 0;	matrix[2][4] = 0;
			matrix[3][0] = 0;	matrix[3][1] = 0;	matrix[3][2] = 0;	matrix[3][3] = 1;	matrix[3][4] = 0;
			matrix[4][0] = 0;	matrix[4][1] = 0;	matrix[4][2] = 0;	matrix[4][3] = 0;	matrix[4][4] = 1;
		}

		/// <summary>
		/// rs and rc are the sine and cosine of the rotation; like the other builders it
		/// right-multiplies mat.
		/// </summary>
		private static void xrotatemat(ref float[][] mat, float rs, float rc)	{ 
			float[][] temp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };

			temp[0][0] = 1;		temp[0][1] = 0;		temp[0][2] = 0;		temp[0][3] = 0;		temp[0][4] = 0;
			temp[1][0] = 0;		temp[1][1] = rc;	temp[1][2] = rs;	temp[1][3] = 0;		temp[1][4] = 0;
			temp[2][0] = 0;		temp[2][1] = -rs;	temp[2][2] = rc;	temp[2][3] = 0;		temp[2][4] = 0;
			temp[3][0] = 0;		temp[3][1] = 0;		temp[3][2] = 0;		temp[3][3] = 1;		temp[3][4] = 0;
			temp[4][0] = 0;		temp[4][1] = 0;		temp[4][2] = 0;		temp[4][3] = 0;		temp[4][4] = 1;

			matrixmult(temp, mat, out mat);
		}

		private static void yrotatemat(ref float[][] mat, float rs, float rc) { 
			float[][] temp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };

			temp[0][0] = rc;		temp[0][1] = 0;		temp[0][2] = -rs;	temp[0][3] = 0;		temp[0][4] = 0;
			temp[1][0] = 0;		temp[1][1] = 1;		temp[1][2] = 0;		temp[1][3] = 0;		temp[1][4] = 0;
			temp[2][0] = rs;		temp[2][1] = 0;		temp[2][2] = rc;	temp[2][3] = 0;		temp[2][4] = 0;
			temp[3][0] = 0;		temp[3][1] = 0;		temp[3][2] = 0;		temp[3][3] = 1;		temp[3][4] = 0;
			temp[4][0] = 0;		temp[4][1] = 0;		temp[4][2] = 0;		temp[4][3] = 0;		temp[4][4] = 1;

			matrixmult(temp, mat, out mat);
		}

		private static void zrotatemat(ref float[][] mat, float rs, float rc) {
			float[][] temp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };

			temp[0][0] = rc;		temp[0][1] = rs;	temp[0][2] = 0;		temp[0][3] = 0;		temp[0][4] = 0;
			temp[1][0] = -rs;		temp[1][1] = rc;	temp[1][2] = 0;		temp[1][3] = 0;		temp[1][4] = 0;
			temp[2][0] = 0;		temp[2][1] = 0;		temp[2][2] = 1;		temp[2][3] = 0;		temp[2][4] = 0;
			temp[3][0] = 0;		temp[3][1] = 0;		temp[3][2] = 0;		temp[3][3] = 1;		temp[3][4] = 0;
			temp[4][0] = 0;		temp[4][1] = 0;		temp[4][2] = 0;		temp[4][3] = 0;		temp[4][4] = 1;

			matrixmult(temp, mat, out mat);
		}

		/// <summary>
		/// Adds dx·x + dy·y to z and leaves x and y unchanged; applying it with negated factors
		/// cancels it.
		/// </summary>
		private static void zshearmat(ref float[][] mat, float dx, float dy) { 
			float[][] temp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };

			temp[0][0] = 1;		temp[0][1] = 0;		temp[0][2] = dx;		temp[0][3] = 0;		temp[0][4] = 0;
			temp[1][0] = 0;		temp[1][1] = 1;		temp[1][2] = dy;		temp[1][3] = 0;		temp[1][4] = 0;
			temp[2][0] = 0;		temp[2][1] = 0;		temp[2][2] = 1;			temp[2][3] = 0;		temp[2][4] = 0;
			temp[3][0] = 0;		temp[3][1] = 0;		temp[3][2] = 0;			temp[3][3] = 1;		temp[3][4] = 0;
			temp[4][0] = 0;		temp[4][1] = 0;		temp[4][2] = 0;			temp[4][3] = 0;		temp[4][4] = 1;

			matrixmult(temp, mat, out mat);
		}

		/// <summary>
		/// Rotates colors by rot degrees about the grey axis and appends that rotation to mat.
		/// </summary>
		internal static void huerotatemat(ref float[][] mat, float rot) {
			float[][] temp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };
			double mag;
			float lx = 0f, ly = 0f, lz = 0f, lw = 0f;
			float rs, rc;
			float xrs, xrc;
			float yrs, yrc;

			identmat(ref temp);

			// Sine and cosine 1/√2: a 45° turn about x that maps (1,1,1) to (1, 0, √2).
			mag = Math.Sqrt(2.0);
			xrs = (float) (1.0/mag);
			xrc = (float) (1.0/mag);
			xrotatemat(ref temp,xrs,xrc);

			// This turn about y then takes (1, 0, √2) to (0, 0, √3), so the grey axis lies on z.
			mag = Math.Sqrt(3.0);
			yrs = (float) (-1.0/mag);
			yrc = (float) (Math.Sqrt(2.0)/mag);
			yrotatemat(ref temp, yrs, yrc);

			// Runs the grey weights through the two turns; the shear factors come from the
			// result's coordinates.
			xformpnt(temp, RLUM,GLUM,BLUM,EEEE,out lx, out ly, out lz, out lw);

			float shear_ix = lx/lz;
			float shear_iy = ly/lz;

			zshearmat(ref temp,shear_ix,shear_iy);
			rs = (float) Math.Sin( rot * Math.PI / 180.0 );
			rc = (float) Math.Cos( rot * Math.PI / 180.0 );

			// The rotation about z is wrapped in the shear and both turns, and those are then
			// undone in reverse order; with rot 0 the rotation is identity, each step cancels, and
			// temp returns to identity within float rounding.
			zrotatemat(ref temp,rs,rc);
			zshearmat(ref temp,-shear_ix,-shear_iy);
			yrotatemat(ref temp,-yrs,yrc);
			xrotatemat(ref temp,-xrs,xrc);

			// mat is copied first because the out argument replaces the caller's reference.
			float[][] mtemp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };

			mtemp[0][0] = mat[0][0]; mtemp[0][1] = mat[0][1]; mtemp[0][2] = mat[0][2]; mtemp[0][3] = mat[0][3]; mtemp[0][4] = mat[0][4];
			mtemp[1][0] = mat[1][0]; mtemp[1][1] = mat[1][1]; mtemp[1][2] = mat[1][2]; mtemp[1][3] = mat[1][3]; mtemp[1][4] = mat[1][4];
			mtemp[2][0] = mat[2][0]; mtemp[2][1] = mat[2][1]; mtemp[2][2] = mat[2][2]; mtemp[2][3] = mat[2][3]; mtemp[2][4] = mat[2][4];
			mtemp[3][0] = mat[3][0]; mtemp[3][1] = mat[3][1]; mtemp[3][2] = mat[3][2]; mtemp[3][3] = mat[3][3]; mtemp[3][4] = mat[3][4];
			mtemp[4][0] = mat[4][0]; mtemp[4][1] = mat[4][1]; mtemp[4][2] = mat[4][2]; mtemp[4][3] = mat[4][3]; mtemp[4][4] = mat[4][4];

			matrixmult(temp, mtemp, out mat);
		}

		/// <summary>
		/// Blends each channel with the weighted grey by factor sat: 1 keeps mat unchanged, 0 makes
		/// every channel that grey, values above 1 push colors away from grey.
		/// </summary>
		internal static void saturatemat(ref float[][] mat, float sat) { 
			float[][] temp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };

			float lsat = 1.0f - sat;

			float L1 = RLUM;
			float L2 = GLUM;
			float L3 = BLUM;

			// With sat 0, lsat is 1 and every column equals (0.3086, 0.6094, 0.0820), so R, G and
			// B all become 0.3086R + 0.6094G + 0.0820B; with sat 1, lsat is 0 and the matrix is
			// identity.
			float s11 = lsat * L1 + sat;
			float s12 = lsat * L1;
			float s13 = lsat * L1;

			float s21 = lsat * L2;
			float s22 = lsat * L2 + sat;
			float s23 = lsat * L2;

			float s31 = lsat * L3;
			float s32 = lsat * L3;
			float s33 = lsat * L3 + sat;

			temp[0][0] = s11;		temp[0][1] = s12;	temp[0][2] = s13;	temp[0][3] = 0;		temp[0][4] = 0;
			temp[1][0] = s21;		temp[1][1] = s22;	temp[1][2] = s23;	temp[1][3] = 0;		temp[1][4] = 0;
			temp[2][0] = s31;		temp[2][1] = s32;	temp[2][2] = s33;	temp[2][3] = 0;		temp[2][4] = 0;
			temp[3][0] = 0;			temp[3][1] = 0;		temp[3][2] = 0;		temp[3][3] = 1;		temp[3][4] = 0;
			temp[4][0] = 0;			temp[4][1] = 0;		temp[4][2] = 0;		temp[4][3] = 0;		temp[4][4] = 1;

			float[][] mtemp = new float[][]	{ new float[5], new float[5], new float[5], new float[5], new float[5] };

			mtemp[0][0] = mat[0][0]; mtemp[0][1] = mat[0][1]; mtemp[0][2] = mat[0][2]; mtemp[0][3] = mat[0][3]; mtemp[0][4] = mat[0][4];
			mtemp[1][0] = mat[1][0]; mtemp[1][1] = mat[1][1]; mtemp[1][2] = mat[1][2]; mtemp[1][3] = mat[1][3]; mtemp[1][4] = mat[1][4];
			mtemp[2][0] = mat[2][0]; mtemp[2][1] = mat[2][1]; mtemp[2][2] = mat[2][2]; mtemp[2][3] = mat[2][3]; mtemp[2][4] = mat[2][4];
			mtemp[3][0] = mat[3][0]; mtemp[3][1] = mat[3][1]; mtemp[3][2] = mat[3][2]; mtemp[3][3] = mat[3][3]; mtemp[3][4] = mat[3][4];
			mtemp[4][0] = mat[4][0]; mtemp[4][1] = mat[4][1]; mtemp[4][2] = mat[4][2]; mtemp[4][3] = mat[4][3]; mtemp[4][4] = mat[4][4];

			// The saturation matrix acts after everything already in mat.
			matrixmult(temp, mtemp, out mat);
		}
	}
}
