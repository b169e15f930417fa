/*
 * Evaluates closed-form integrals over circular arcs and the per-shape geometric properties of
 * native section objects, all through raw pointers. Each of the six arc methods evaluates one
 * trigonometric expression over the angle range Ceta1 to Ceta2 and negates it when CCW is false,
 * so direction only changes the sign. Three of them first reflect both angles to π/2 − θ. The
 * Clone methods share one pattern: allocate, construct, and free the block if construction throws.
 * They differ only in byte size and constructor routine. Every bool method returns true exactly
 * when it has written its out value; the shape methods read their dimensions as doubles at byte
 * offsets from 376 upward.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	/// <summary>
	/// Takes every parameter by pointer and uses the angles directly as start (Ceta1) and end
	/// (Ceta2). The shift offsetY is Center's second double (byte offset 8) plus *_D. Center's
	/// first double scales only the last bracketed group, so that group drops out when the first
	/// double is zero.
	/// </summary>
	internal unsafe static double ArcSecondMomentAboutX(GeVecPt3D* Center, double* R, double* Ceta1, double* Ceta2, double* _D, [MarshalAs(UnmanagedType.U1)] bool CCW, double* _DELTA)
	{
		double offsetY = *(double*)((byte*)Center + 8) + *_D;
		double sweep = *Ceta2 - *Ceta1;
		double radius = *R;
		double radiusSquared = radius * radius;
		double radiusCubed = *R * radiusSquared;
		double cosEnd = Math.Cos(*Ceta2);
		double cosStart = Math.Cos(*Ceta1);
		double sinEnd = Math.Sin(*Ceta2);
		double sinEndSquared = sinEnd * sinEnd;
		double sinStart = Math.Sin(*Ceta1);
		double sinStartSquared = sinStart * sinStart;
		double sin4Difference = Math.Sin(*Ceta2 * 4.0) - Math.Sin(*Ceta1 * 4.0);
		double sin2Difference = Math.Sin(*Ceta2 * 2.0) - Math.Sin(*Ceta1 * 2.0);
		// Worked example: Center (0,0), D 0, R 1, Ceta1 0, Ceta2 π/2. Then offsetY is 0 and the
		// sin 4θ difference is about 0. Only the first term survives: (π/2)·0.125·1 ≈ 0.196. Every
		// other term carries offsetY or Center's first double as a factor.
		double value = (sweep * 0.125 - sin4Difference * 0.03125) * (*R * radiusCubed) - (cosEnd * cosEnd * cosEnd - cosStart * cosStart * cosStart) * (radiusCubed * offsetY * 2.0 / 3.0) + (sin2Difference * 0.25 + sweep * 0.5) * (radiusSquared * offsetY * offsetY) + ((sinEndSquared * sinEnd - sinStartSquared * sinStart) * (radiusSquared / 3.0) + (sinEndSquared - sinStartSquared) * (*R * offsetY) + (sinEnd - sinStart) * (offsetY * offsetY)) * (*(double*)Center * *R);
		double result;
		if (CCW)
		{
			result = value;
		}
		else
		{
			result = -value;
		}
		return result;
	}

	/// <summary>
	/// Takes its scalars by value and reads only Center's first double, cx. It evaluates ((sin 2θ2
	/// − sin 2θ1)/2 + Δθ)·cx·R² + [sin θ − sin³θ/3] from θ1 to θ2, times R³, + cx²·R·(sin θ2 − sin
	/// θ1). The total is then halved, or halved and negated for clockwise.
	/// </summary>
	internal unsafe static double ArcFirstMomentAboutY(GeVecPt3D* Center, double R, double Ceta1, double Ceta2, double D, [MarshalAs(UnmanagedType.U1)] bool CCW, double _DELTA)
	{
		double sinEnd = Math.Sin(Ceta2);
		double sinStart = Math.Sin(Ceta1);
		double result;
		if (CCW)
		{
			// Example: cx 0, R 1, Ceta1 0, Ceta2 π/2 leaves only the cubic-sine term, 1 − 1/3 =
			// 2/3. The result is therefore 1/3 counterclockwise and −1/3 clockwise.
			result = ((Math.Sin(Ceta2 * 2.0) - Math.Sin(Ceta1 * 2.0)) * 0.5 + (Ceta2 - Ceta1)) * (*(double*)Center * (R * R)) + (sinEnd - sinEnd * sinEnd * sinEnd / 3.0 - sinStart + sinStart * sinStart * sinStart / 3.0) * ((R * R) * R) + *(double*)Center * R * *(double*)Center * (sinEnd - sinStart);
			result *= 0.5;
		}
		else
		{
			result = ((Math.Sin(Ceta2 * 2.0) - Math.Sin(Ceta1 * 2.0)) * 0.5 + (Ceta2 - Ceta1)) * (*(double*)Center * (R * R)) + (sinEnd - sinEnd * sinEnd * sinEnd / 3.0 - sinStart + sinStart * sinStart * sinStart / 3.0) * ((R * R) * R) + *(double*)Center * R * *(double*)Center * (sinEnd - sinStart);
			result *= -0.5;
		}
		return result;
	}

	/// <summary>
	/// The first parenthesised group in each branch is the same bracket that ArcFirstMomentAboutY
	/// halves, here multiplied by offsetY (Center's second double plus D). The cos⁴, cos³ and cos²
	/// differences are then subtracted. With equal arguments, the result is offsetY times
	/// ArcFirstMomentAboutY minus half of those cosine terms, both carrying the same direction
	/// sign.
	/// </summary>
	internal unsafe static double ArcProductMoment(GeVecPt3D* Center, double R, double Ceta1, double Ceta2, double D, [MarshalAs(UnmanagedType.U1)] bool CCW, double _DELTA)
	{
		double sinEnd = Math.Sin(Ceta2);
		double sinStart = Math.Sin(Ceta1);
		double radiusSquared = R * R;
		double radiusCubed = radiusSquared * R;
		double centerXRadiusSquared = *(double*)Center * radiusSquared;
		double cosEnd = Math.Cos(Ceta2);
		double cosEndSquared = cosEnd * cosEnd;
		double cosEndCubed = cosEndSquared * cosEnd;
		double cosStart = Math.Cos(Ceta1);
		double cosStartSquared = cosStart * cosStart;
		double cosStartCubed = cosStartSquared * cosStart;
		double angleTerm = (Math.Sin(Ceta2 * 2.0) - Math.Sin(Ceta1 * 2.0)) * 0.5 + (Ceta2 - Ceta1);
		double sinTerm = sinEnd - sinEnd * sinEnd * sinEnd / 3.0 - sinStart + sinStart * sinStart * sinStart / 3.0;
		double offsetY = *(double*)((byte*)Center + 8) + D;
		double result;
		if (CCW)
		{
			// Example: Center (0,0), D 0, R 1, 0 to π/2. offsetY 0 removes the first group. The
			// cos⁴ difference 0 − 1 contributes +0.25, and the cx terms vanish, so halving gives
			// 0.125.
			result = (angleTerm * centerXRadiusSquared + sinTerm * radiusCubed + *(double*)Center * R * *(double*)Center * (sinEnd - sinStart)) * offsetY - (cosEndCubed * cosEnd - cosStartCubed * cosStart) * (radiusCubed * R * 0.25) - *(double*)Center * radiusCubed * 2.0 / 3.0 * (cosEndCubed - cosStartCubed) - *(double*)Center * centerXRadiusSquared * 0.5 * (cosEndSquared - cosStartSquared);
			result *= 0.5;
		}
		else
		{
			result = (angleTerm * centerXRadiusSquared + sinTerm * radiusCubed + *(double*)Center * R * *(double*)Center * (sinEnd - sinStart)) * offsetY - (cosEndCubed * cosEnd - cosStartCubed * cosStart) * (radiusCubed * R * 0.25) - *(double*)Center * radiusCubed * 2.0 / 3.0 * (cosEndCubed - cosStartCubed) - *(double*)Center * centerXRadiusSquared * 0.5 * (cosEndSquared - cosStartSquared);
			result *= -0.5;
		}
		return result;
	}

	/// <summary>
	/// Reflects both angles as φ = π/2 − θ (the constant is about π/2), so sin φ here equals cos θ
	/// of the input. It returns R²·(Δφ/2 + (sin 2φ2 − sin 2φ1)/4) + cy·R·(sin φ2 − sin φ1). Of
	/// Center it uses only cy, the second double.
	/// </summary>
	internal unsafe static double ArcAreaIntegral(GeVecPt3D* Center, double R, double Ceta1, double Ceta2, double D, [MarshalAs(UnmanagedType.U1)] bool CCW, double _DELTA)
	{
		Ceta1 = 1.5707963267945966 - Ceta1;
		Ceta2 = 1.5707963267945966 - Ceta2;
		double result;
		if (CCW)
		{
			// Example: cy 0, R 1, Ceta1 0, Ceta2 π/2 gives φ1 ≈ π/2 and φ2 = 0. Both sine
			// differences are about 0, so the result is about −π/4 ≈ −0.785 counterclockwise and
			// +0.785 clockwise.
			result = ((Math.Sin(Ceta2 * 2.0) - Math.Sin(Ceta1 * 2.0)) * 0.25 + (Ceta2 - Ceta1) * 0.5) * (R * R) + (Math.Sin(Ceta2) - Math.Sin(Ceta1)) * (*(double*)((byte*)Center + 8) * R);
		}
		else
		{
			result = ((Math.Sin(Ceta2 * 2.0) - Math.Sin(Ceta1 * 2.0)) * 0.25 + (Ceta2 - Ceta1) * 0.5) * (R * R) + (Math.Sin(Ceta2) - Math.Sin(Ceta1)) * (*(double*)((byte*)Center + 8) * R);
			result = -result;
		}
		return result;
	}

	/// <summary>
	/// Folds Center's first double into D before anything else, so every later D is the shifted
	/// offset. It reflects the angles as ArcAreaIntegral does, and the first term is that method's
	/// R² bracket times D. The cos³ difference is subtracted with weight R³/3, and a last group is
	/// scaled by Center's second double times R.
	/// </summary>
	internal unsafe static double ArcFirstMomentWithOffset(GeVecPt3D* Center, double R, double Ceta1, double Ceta2, double D, [MarshalAs(UnmanagedType.U1)] bool CCW, double _DELTA)
	{
		D = *(double*)Center + D;
		Ceta1 = 1.5707963267945966 - Ceta1;
		Ceta2 = 1.5707963267945966 - Ceta2;
		double radiusSquared = R * R;
		double cosEnd = Math.Cos(Ceta2);
		double cosEndSquared = cosEnd * cosEnd;
		double cosStart = Math.Cos(Ceta1);
		double cosStartSquared = cosStart * cosStart;
		double result;
		if (CCW)
		{
			// Example: Center (0,0), D 2, R 1, 0 to π/2. D stays 2 and φ runs from π/2 to 0, so
			// the first term is −π/4·2 = −π/2. The cos³ difference 1 − 0 subtracts 1/3, and the
			// last group vanishes with cy 0, giving about −1.904 counterclockwise.
			result = ((Math.Sin(Ceta2 * 2.0) - Math.Sin(Ceta1 * 2.0)) * 0.25 + (Ceta2 - Ceta1) * 0.5) * (radiusSquared * D) - (cosEndSquared * cosEnd - cosStartSquared * cosStart) * (radiusSquared * R / 3.0) + ((Math.Sin(Ceta2) - Math.Sin(Ceta1)) * D + (cosStartSquared - cosEndSquared) * (R * 0.5)) * (*(double*)((byte*)Center + 8) * R);
		}
		else
		{
			result = ((Math.Sin(Ceta2 * 2.0) - Math.Sin(Ceta1 * 2.0)) * 0.25 + (Ceta2 - Ceta1) * 0.5) * (radiusSquared * D) - (cosEndSquared * cosEnd - cosStartSquared * cosStart) * (radiusSquared * R / 3.0) + ((Math.Sin(Ceta2) - Math.Sin(Ceta1)) * D + (cosStartSquared - cosEndSquared) * (R * 0.5)) * (*(double*)((byte*)Center + 8) * R);
			result = -result;
		}
		return result;
	}

	/// <summary>
	/// Same closed form as ArcSecondMomentAboutX, but on reflected angles φ = π/2 − θ and with the
	/// two Center coordinates swapped. The offset is Center's first double plus D, and the last
	/// group is scaled by Center's second double times R. The expressions are otherwise
	/// term-for-term alike, so an edit to one usually needs the matching edit, with roles swapped,
	/// in the other.
	/// </summary>
	internal unsafe static double ArcSecondMomentWithOffset(GeVecPt3D* Center, double R, double Ceta1, double Ceta2, double D, [MarshalAs(UnmanagedType.U1)] bool CCW, double _DELTA)
	{
		D = *(double*)Center + D;
		Ceta1 = 1.5707963267945966 - Ceta1;
		Ceta2 = 1.5707963267945966 - Ceta2;
		double sweep = Ceta2 - Ceta1;
		double radiusSquared = R * R;
		double radiusCubed = radiusSquared * R;
		double cosEnd = Math.Cos(Ceta2);
		double cosStart = Math.Cos(Ceta1);
		double sinEnd = Math.Sin(Ceta2);
		double sinEndSquared = sinEnd * sinEnd;
		double sinStart = Math.Sin(Ceta1);
		double sinStartSquared = sinStart * sinStart;
		double sin4Difference = Math.Sin(Ceta2 * 4.0) - Math.Sin(Ceta1 * 4.0);
		double sin2Difference = Math.Sin(Ceta2 * 2.0) - Math.Sin(Ceta1 * 2.0);
		double result;
		if (CCW)
		{
			// Example: Center (0,0), D 0, R 1, 0 to π/2. Here sweep is −π/2 and the sin 4φ
			// difference is about 0, so the result is −π/16 ≈ −0.196. That is the opposite sign of
			// ArcSecondMomentAboutX for the same inputs.
			result = (sweep * 0.125 - sin4Difference * 0.03125) * (radiusCubed * R) - (cosEnd * cosEnd * cosEnd - cosStart * cosStart * cosStart) * (radiusCubed * D * 2.0 / 3.0) + (sin2Difference * 0.25 + sweep * 0.5) * (radiusSquared * D * D) + ((sinEndSquared * sinEnd - sinStartSquared * sinStart) * (radiusSquared / 3.0) + (sinEndSquared - sinStartSquared) * (R * D) + (sinEnd - sinStart) * (D * D)) * (*(double*)((byte*)Center + 8) * R);
		}
		else
		{
			result = (sweep * 0.125 - sin4Difference * 0.03125) * (radiusCubed * R) - (cosEnd * cosEnd * cosEnd - cosStart * cosStart * cosStart) * (radiusCubed * D * 2.0 / 3.0) + (sin2Difference * 0.25 + sweep * 0.5) * (radiusSquared * D * D) + ((sinEndSquared * sinEnd - sinStartSquared * sinStart) * (radiusSquared / 3.0) + (sinEndSquared - sinStartSquared) * (R * D) + (sinEnd - sinStart) * (D * D)) * (*(double*)((byte*)Center + 8) * R);
			result = -result;
		}
		return result;
	}

	/// <summary>
	/// Stores the three components as 16-bit values at byte offsets 4, 6 and 8 of e. In the default
	/// unchecked context the ushort-to-short cast keeps the bit pattern, so 65535 is stored as −1
	/// and reads back as 65535 through an unsigned view.
	/// </summary>
	internal unsafe static void SetColor(Section.BeBase* e, ushort _R, ushort _G, ushort _B)
	{
		*(short*)((byte*)e + 4) = (short)_R;
		*(short*)((byte*)e + 6) = (short)_G;
		*(short*)((byte*)e + 8) = (short)_B;
	}

	internal unsafe static Section.SectionData* CloneSectionData(Section.SectionData* e)
	{
		Section.SectionData* memory = (Section.SectionData*)@new(376u);
		bool constructed = false;
		Section.SectionData* copy;
		try
		{
			if (memory != null)
			{
				copy = bgy(memory, e);
			}
			else
			{
				copy = null;
			}
			// Set only after bgy returns without throwing, including the null-allocation path. If
			// bgy throws, the finally block still sees false, frees the raw block and lets the
			// exception propagate, so no partly built object escapes.
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return copy;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SectionDataWarpingConstant(Section.SectionData* e, double* _Iw)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SectionDataShearAreaX(Section.SectionData* e, double* _Asx)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SectionDataShearAreaY(Section.SectionData* e, double* _Asy)
	{
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SectionDataTorsionConstant(Section.SectionData* e, double* _Ixx)
	{
		return false;
	}

	/// <summary>
	/// Copies *_Angle into the double at byte 240 and clears the byte at 248 in the same call. Any
	/// code reading the byte at 248 sees zero after every angle change made here.
	/// </summary>
	internal unsafe static void SectionDataSetAngle(Section.SectionData* e, double* _Angle)
	{
		*(sbyte*)((byte*)e + 248) = 0;
		*(double*)((byte*)e + 240) = *_Angle;
	}

	internal unsafe static void SectionDataSetRegion(Section.SectionData* e, Section.SectionData* pRegion)
	{
	}

	/// <summary>
	/// Same allocate, construct, free-on-throw pattern as CloneSectionData, with 416 bytes and bcb;
	/// the copy is returned as a SectionData pointer.
	/// </summary>
	internal unsafe static Section.SectionData* CloneRectangleSection(Section.RectangleSection* e)
	{
		Section.RectangleSection* memory = (Section.RectangleSection*)@new(416u);
		bool constructed = false;
		Section.RectangleSection* copy;
		try
		{
			if (memory != null)
			{
				copy = bcb(memory, e);
			}
			else
			{
				copy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (Section.SectionData*)copy;
	}

	/// <summary>
	/// Computes a value only when the doubles at 376 and 384 compare exactly equal; otherwise it
	/// returns false and leaves *_Iw as the caller set it. With t at 392 and b at 384, Iw =
	/// t³·b³/18. For example, 376 = 384 = 10 and t = 1 give 1000/18 ≈ 55.56.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RectangleWarpingConstant(Section.RectangleSection* e, double* _Iw)
	{
		bool result;
		if (*(double*)((byte*)e + 376) == *(double*)((byte*)e + 384))
		{
			double thickness = *(double*)((byte*)e + 392);
			*_Iw = thickness * thickness * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) / 18.0;
			result = true;
		}
		else
		{
			result = false;
		}
		return result;
	}

	/// <summary>
	/// Multiplies the doubles at 384 and 392 by 5/6 (0.8333…), so 10 and 1 give about 8.33.
	/// RectangleShearAreaY below has the same form with 376 in place of 384.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RectangleShearAreaX(Section.RectangleSection* e, double* _Asx)
	{
		*_Asx = *(double*)((byte*)e + 384) * 0.8333333333333334 * *(double*)((byte*)e + 392);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RectangleShearAreaY(Section.RectangleSection* e, double* _Asy)
	{
		*_Asy = *(double*)((byte*)e + 376) * 0.8333333333333334 * *(double*)((byte*)e + 392);
		return true;
	}

	/// <summary>
	/// Sums two leg terms and a joint term. The leg along b (offset 384) uses 0.21 and 12·b⁴. The
	/// leg along innerLength (376 minus t, with t at 392) uses 0.105 and 192·L⁴. The joint term is
	/// jointFactor times jointDiameter⁴, with r at 408. Both leg factors divide by their leg
	/// length, so a zero there gives infinity or NaN rather than an exception.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool RectangleTorsionConstant(Section.RectangleSection* e, double* _Ixx)
	{
		double innerLength = *(double*)((byte*)e + 376) - *(double*)((byte*)e + 392);
		// Equals 6r + 4t − 2√2·(2r + t), using 1.41421356 for √2. For r 0 and t 1 this is 4 −
		// 2.828 ≈ 1.172.
		double jointDiameter = *(double*)((byte*)e + 408) * 6.0 + *(double*)((byte*)e + 392) * 4.0 - (*(double*)((byte*)e + 408) * 2.0 + *(double*)((byte*)e + 392)) * 2.0 * 1.41421356;
		double thickness = *(double*)((byte*)e + 392);
		double thicknessFourth = thickness * thickness * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392);
		double firstLegFactor = (1.0 - thicknessFourth / (*(double*)((byte*)e + 384) * 12.0 * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384))) * (*(double*)((byte*)e + 392) * 0.21 / *(double*)((byte*)e + 384));
		double firstLegTerm = (0.3333333333333333 - firstLegFactor) * (*(double*)((byte*)e + 384) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392));
		double secondLegFactor = (1.0 - thicknessFourth / (innerLength * 192.0 * innerLength * innerLength * innerLength)) * (*(double*)((byte*)e + 392) * 0.105 / innerLength);
		double secondLegTerm = (0.3333333333333333 - secondLegFactor) * (*(double*)((byte*)e + 392) * innerLength * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392));
		// Example: 376 and 384 both 10, t 1, r 0. innerLength is 9 and the leg terms are about
		// 3.123 and 2.895. The joint adds 0.07·1.172⁴ ≈ 0.132, so *_Ixx ≈ 6.15.
		double jointFactor = *(double*)((byte*)e + 408) * 0.076 / *(double*)((byte*)e + 392) + 0.07;
		*_Ixx = firstLegTerm + secondLegTerm + jointFactor * jointDiameter * jointDiameter * jointDiameter * jointDiameter;
		return true;
	}

	/// <summary>
	/// Same allocate, construct, free-on-throw pattern as CloneSectionData, with 424 bytes and bck.
	/// </summary>
	internal unsafe static Section.SectionData* CloneAngleSection(Section.AngleSection* e)
	{
		Section.AngleSection* memory = (Section.AngleSection*)@new(424u);
		bool constructed = false;
		Section.AngleSection* copy;
		try
		{
			if (memory != null)
			{
				copy = bck(memory, e);
			}
			else
			{
				copy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (Section.SectionData*)copy;
	}

	/// <summary>
	/// Same pattern with 432 bytes and bco; the block is freed only when bco throws.
	/// </summary>
	internal unsafe static Section.SectionData* CloneBoxSection(Section.BoxSection* e)
	{
		Section.BoxSection* memory = (Section.BoxSection*)@new(432u);
		bool constructed = false;
		Section.BoxSection* copy;
		try
		{
			if (memory != null)
			{
				copy = bco(memory, e);
			}
			else
			{
				copy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (Section.SectionData*)copy;
	}

	/// <summary>
	/// Same pattern with 424 bytes and bcs.
	/// </summary>
	internal unsafe static Section.SectionData* CloneTeeSection(Section.TeeSection* e)
	{
		Section.TeeSection* memory = (Section.TeeSection*)@new(424u);
		bool constructed = false;
		Section.TeeSection* copy;
		try
		{
			if (memory != null)
			{
				copy = bcs(memory, e);
			}
			else
			{
				copy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (Section.SectionData*)copy;
	}

	/// <summary>
	/// Builds plate terms I1 = v408·v384³/12 and I2 = v416·v392³/12. It then returns I1·I2·v376²
	/// divided by the double at offset 80.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TeeWarpingConstant(Section.TeeSection* e, double* _Iw)
	{
		double firstPlateInertia = *(double*)((byte*)e + 408) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) / 12.0;
		double secondPlateInertia = *(double*)((byte*)e + 416) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) / 12.0;
		// bby runs on the object before offset 80 is read, so the read sees the state after that
		// call; moving the read above the call would change the divisor. A zero at offset 80 gives
		// infinity or NaN, since this is double division.
		bby((Section.SectionData*)e);
		double inertiaSum = *(double*)((byte*)e + 80);
		*_Iw = secondPlateInertia * firstPlateInertia * *(double*)((byte*)e + 376) * *(double*)((byte*)e + 376) / inertiaSum;
		return true;
	}

	/// <summary>
	/// Takes 5/6 of the sum of two plate areas, 416·392 and 408·384. The Y version below uses the
	/// full 400·376 product with no 5/6 factor.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TeeShearAreaX(Section.TeeSection* e, double* _Asx)
	{
		*_Asx = (*(double*)((byte*)e + 416) * *(double*)((byte*)e + 392) + *(double*)((byte*)e + 408) * *(double*)((byte*)e + 384)) * 0.8333333333333334;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TeeShearAreaY(Section.TeeSection* e, double* _Asy)
	{
		*_Asy = *(double*)((byte*)e + 400) * *(double*)((byte*)e + 376);
		return true;
	}

	/// <summary>
	/// Has the shape of CompositeTeeTorsionConstant with that method's offset-424 value replaced by
	/// 0, so radiusProduct, twiceRadius and radiusFactor are zero. Each diameter then reduces to
	/// (t² + d²/4)/t, with t at 408 or 416 and d at 400, and its fourth power is weighted by
	/// 0.15·d/t. For example, t 1 and d 2 give diameter 2 and a term of 0.15·2·16 = 4.8.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TeeTorsionConstant(Section.TeeSection* e, double* _Ixx)
	{
		double firstSum = *(double*)((byte*)e + 408) + 0.0;
		double radiusProduct = *(double*)((byte*)e + 400) * 0.0;
		double depth = *(double*)((byte*)e + 400);
		double quarterDepthSquared = depth * depth * 0.25;
		double twiceRadius = 0.0 * 2.0;
		double firstDiameter = (firstSum * firstSum + radiusProduct + quarterDepthSquared) / (twiceRadius + *(double*)((byte*)e + 408));
		double secondSum = *(double*)((byte*)e + 416) + 0.0;
		double secondDiameter = (secondSum * secondSum + radiusProduct + quarterDepthSquared) / (*(double*)((byte*)e + 416) + twiceRadius);
		double secondThickness = *(double*)((byte*)e + 416);
		double firstThickness = *(double*)((byte*)e + 408);
		// The sum has five parts. Two are leg terms (1/3 − 0.21·(t/b)·(1 − t⁴/(12b⁴)))·b·t³ for
		// the pairs 408/384 and 416/392. One is the middle strip (376 − 408 − 416)·400³/3. The
		// last two are the diameter terms.
		double radiusFactor = 0.1 * 0.0;
		*_Ixx = (0.3333333333333333 - (1.0 - firstThickness * firstThickness * *(double*)((byte*)e + 408) * *(double*)((byte*)e + 408) / (*(double*)((byte*)e + 384) * 12.0 * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384))) * (*(double*)((byte*)e + 408) * 0.21 / *(double*)((byte*)e + 384))) * (*(double*)((byte*)e + 384) * *(double*)((byte*)e + 408) * *(double*)((byte*)e + 408) * *(double*)((byte*)e + 408)) + (0.3333333333333333 - (1.0 - secondThickness * secondThickness * *(double*)((byte*)e + 416) * *(double*)((byte*)e + 416) / (*(double*)((byte*)e + 392) * 12.0 * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392))) * (*(double*)((byte*)e + 416) * 0.21 / *(double*)((byte*)e + 392))) * (*(double*)((byte*)e + 416) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 416) * *(double*)((byte*)e + 416)) + (*(double*)((byte*)e + 376) - *(double*)((byte*)e + 408) - *(double*)((byte*)e + 416)) * *(double*)((byte*)e + 400) * *(double*)((byte*)e + 400) * *(double*)((byte*)e + 400) / 3.0 + (radiusFactor / *(double*)((byte*)e + 408) + 0.15) * (*(double*)((byte*)e + 400) / *(double*)((byte*)e + 408)) * firstDiameter * firstDiameter * firstDiameter * firstDiameter + (radiusFactor / *(double*)((byte*)e + 416) + 0.15) * (*(double*)((byte*)e + 400) / *(double*)((byte*)e + 416)) * secondDiameter * secondDiameter * secondDiameter * secondDiameter;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HollowCircleWarpingConstant(Section.HollowCircleSection* e, double* _Iw)
	{
		*_Iw = 0.0;
		return true;
	}

	/// <summary>
	/// Computes π·(R − t/2)·t with R at 376 and t at 384, which is half the ring area 2π(R − t/2)t.
	/// R 2 and t 1 give 1.5π ≈ 4.712, and the Y method returns the same.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HollowCircleShearAreaX(Section.HollowCircleSection* e, double* _Asx)
	{
		*_Asx = (*(double*)((byte*)e + 376) - *(double*)((byte*)e + 384) * 0.5) * 3.141592653589193 * *(double*)((byte*)e + 384);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HollowCircleShearAreaY(Section.HollowCircleSection* e, double* _Asy)
	{
		*_Asy = (*(double*)((byte*)e + 376) - *(double*)((byte*)e + 384) * 0.5) * 3.141592653589193 * *(double*)((byte*)e + 384);
		return true;
	}

	/// <summary>
	/// Takes the inner radius as the value at 376 minus the value at 384 and returns (R⁴ − r⁴)·π/2.
	/// R 2 with thickness 1 gives 15·π/2 ≈ 23.56. A thickness above R makes r negative, but r⁴
	/// stays positive.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HollowCircleTorsionConstant(Section.HollowCircleSection* e, double* _Ixx)
	{
		double outerRadius = *(double*)((byte*)e + 376);
		double innerRadius = *(double*)((byte*)e + 376) - *(double*)((byte*)e + 384);
		double outerSquared = outerRadius * outerRadius;
		double outerCubed = outerSquared * outerRadius;
		double outerFourth = outerCubed * outerRadius;
		double innerSquared = innerRadius * innerRadius;
		double innerCubed = innerSquared * innerRadius;
		double innerFourth = innerCubed * innerRadius;
		*_Ixx = (outerFourth - innerFourth) * 1.5707963267945966;
		return true;
	}

	/// <summary>
	/// Computes 0.9π·r² with r at 376 (2.8274… is 0.9 × 3.14159…), so r 1 gives about 2.827. The Y
	/// method is identical.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SolidCircleShearAreaX(Section.SolidCircleSection* e, double* _Asx)
	{
		*_Asx = *(double*)((byte*)e + 376) * 2.827433388230274 * *(double*)((byte*)e + 376);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SolidCircleShearAreaY(Section.SolidCircleSection* e, double* _Asy)
	{
		*_Asy = *(double*)((byte*)e + 376) * 2.827433388230274 * *(double*)((byte*)e + 376);
		return true;
	}

	/// <summary>
	/// Computes π/2·r⁴ with r at 376; r 2 gives 8π ≈ 25.13.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool SolidCircleTorsionConstant(Section.SolidCircleSection* e, double* _Ixx)
	{
		*_Ixx = *(double*)((byte*)e + 376) * 1.5707963267945966 * *(double*)((byte*)e + 376) * *(double*)((byte*)e + 376) * *(double*)((byte*)e + 376);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ThinWallWarpingConstant(Section.ThinWallSection* e, double* _Iw)
	{
		*_Iw = 0.0;
		return true;
	}

	/// <summary>
	/// Computes 2·a·t with a at 384 and t at 392; ThinWallShearAreaY uses 376 in place of 384.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ThinWallShearAreaX(Section.ThinWallSection* e, double* _Asx)
	{
		*_Asx = *(double*)((byte*)e + 384) * 2.0 * *(double*)((byte*)e + 392);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ThinWallShearAreaY(Section.ThinWallSection* e, double* _Asy)
	{
		*_Asy = *(double*)((byte*)e + 376) * 2.0 * *(double*)((byte*)e + 392);
		return true;
	}

	/// <summary>
	/// Computes 2t·a²·b²/(a + b) with a at 384, b at 376 and t at 392. a = b = 10 and t = 1 give
	/// 2·100·100/20 = 1000. A zero a + b gives NaN or infinity.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool ThinWallTorsionConstant(Section.ThinWallSection* e, double* _Ixx)
	{
		double width = *(double*)((byte*)e + 384);
		double sideSum = *(double*)((byte*)e + 384) + *(double*)((byte*)e + 376);
		*_Ixx = width * width * *(double*)((byte*)e + 376) * *(double*)((byte*)e + 376) * 2.0 * *(double*)((byte*)e + 392) / sideSum;
		return true;
	}

	/// <summary>
	/// Takes 5/6 of the product of the doubles at 384 and 376, for both axes; 10 and 1 give about
	/// 8.33.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PlateShearAreaX(Section.PlateSection* e, double* _Asx)
	{
		*_Asx = *(double*)((byte*)e + 384) * 0.8333333333333334 * *(double*)((byte*)e + 376);
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool PlateShearAreaY(Section.PlateSection* e, double* _Asy)
	{
		*_Asy = *(double*)((byte*)e + 384) * 0.8333333333333334 * *(double*)((byte*)e + 376);
		return true;
	}

	/// <summary>
	/// Same allocate, construct, free-on-throw pattern with 432 bytes and bej.
	/// </summary>
	internal unsafe static Section.SectionData* CloneCompositeTeeSection(Section.CompositeTeeSection* e)
	{
		Section.CompositeTeeSection* memory = (Section.CompositeTeeSection*)@new(432u);
		bool constructed = false;
		Section.CompositeTeeSection* copy;
		try
		{
			if (memory != null)
			{
				copy = bej(memory, e);
			}
			else
			{
				copy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (Section.SectionData*)copy;
	}

	/// <summary>
	/// Same plate terms, offsets and bby-before-offset-80 order as TeeWarpingConstant, so the two
	/// must change together.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompositeTeeWarpingConstant(Section.CompositeTeeSection* e, double* _Iw)
	{
		double firstPlateInertia = *(double*)((byte*)e + 408) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) / 12.0;
		double secondPlateInertia = *(double*)((byte*)e + 416) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) / 12.0;
		bby((Section.SectionData*)e);
		double inertiaSum = *(double*)((byte*)e + 80);
		*_Iw = secondPlateInertia * firstPlateInertia * *(double*)((byte*)e + 376) * *(double*)((byte*)e + 376) / inertiaSum;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompositeTeeShearAreaX(Section.CompositeTeeSection* e, double* _Asx)
	{
		*_Asx = (*(double*)((byte*)e + 416) * *(double*)((byte*)e + 392) + *(double*)((byte*)e + 408) * *(double*)((byte*)e + 384)) * 0.8333333333333334;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompositeTeeShearAreaY(Section.CompositeTeeSection* e, double* _Asy)
	{
		*_Asy = *(double*)((byte*)e + 400) * *(double*)((byte*)e + 376);
		return true;
	}

	/// <summary>
	/// Here r at 424 enters every joint term. Each diameter is ((r + t)² + r·d + d²/4)/(2r + t),
	/// with t at 408 or 416 and d at 400, and its fourth power is weighted by (0.1r/t + 0.15)·d/t.
	/// With r 0 this matches TeeTorsionConstant. With r 1, t 1 and d 2, the diameter is 7/3 ≈ 2.333
	/// and the weight is 0.25·2 = 0.5.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CompositeTeeTorsionConstant(Section.CompositeTeeSection* e, double* _Ixx)
	{
		double firstSum = *(double*)((byte*)e + 424) + *(double*)((byte*)e + 408);
		double radiusProduct = *(double*)((byte*)e + 400) * *(double*)((byte*)e + 424);
		double depth = *(double*)((byte*)e + 400);
		double quarterDepthSquared = depth * depth * 0.25;
		double twiceRadius = *(double*)((byte*)e + 424) * 2.0;
		double firstDiameter = (firstSum * firstSum + radiusProduct + quarterDepthSquared) / (twiceRadius + *(double*)((byte*)e + 408));
		double secondSum = *(double*)((byte*)e + 424) + *(double*)((byte*)e + 416);
		double secondDiameter = (secondSum * secondSum + radiusProduct + quarterDepthSquared) / (*(double*)((byte*)e + 416) + twiceRadius);
		double secondThickness = *(double*)((byte*)e + 416);
		double firstThickness = *(double*)((byte*)e + 408);
		// The leg terms below are added with the 416/392 pair first, the reverse of
		// TeeTorsionConstant; only rounding can differ.
		double radiusFactor = *(double*)((byte*)e + 424) * 0.1;
		*_Ixx = (0.3333333333333333 - (1.0 - secondThickness * secondThickness * *(double*)((byte*)e + 416) * *(double*)((byte*)e + 416) / (*(double*)((byte*)e + 392) * 12.0 * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392))) * (*(double*)((byte*)e + 416) * 0.21 / *(double*)((byte*)e + 392))) * (*(double*)((byte*)e + 416) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 416) * *(double*)((byte*)e + 416)) + (0.3333333333333333 - (1.0 - firstThickness * firstThickness * *(double*)((byte*)e + 408) * *(double*)((byte*)e + 408) / (*(double*)((byte*)e + 384) * 12.0 * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384))) * (*(double*)((byte*)e + 408) * 0.21 / *(double*)((byte*)e + 384))) * (*(double*)((byte*)e + 408) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 408) * *(double*)((byte*)e + 408)) + (*(double*)((byte*)e + 376) - *(double*)((byte*)e + 408) - *(double*)((byte*)e + 416)) * *(double*)((byte*)e + 400) * *(double*)((byte*)e + 400) * *(double*)((byte*)e + 400) / 3.0 + (radiusFactor / *(double*)((byte*)e + 408) + 0.15) * (*(double*)((byte*)e + 400) / *(double*)((byte*)e + 408)) * firstDiameter * firstDiameter * firstDiameter * firstDiameter + (radiusFactor / *(double*)((byte*)e + 416) + 0.15) * (*(double*)((byte*)e + 400) / *(double*)((byte*)e + 416)) * secondDiameter * secondDiameter * secondDiameter * secondDiameter;
		return true;
	}

	/// <summary>
	/// Same allocate, construct, free-on-throw pattern with 432 bytes and bes.
	/// </summary>
	internal unsafe static Section.SectionData* CloneTriangleSection(Section.TriangleSection* e)
	{
		Section.TriangleSection* memory = (Section.TriangleSection*)@new(432u);
		bool constructed = false;
		Section.TriangleSection* copy;
		try
		{
			if (memory != null)
			{
				copy = bes(memory, e);
			}
			else
			{
				copy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (Section.SectionData*)copy;
	}

	/// <summary>
	/// Computes ratio = (3·tf·b + 2·tw·h)/(6·tf·b + tw·h) and multiplies it by tf·b³·h²/12, with tf
	/// at 400, b at 384, tw at 392 and h at 376. Example: tf 1, b 10, tw 1, h 20 give ratio 70/80 =
	/// 0.875 and a flange term of 33333.3, so Iw ≈ 29166.7.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TriangleWarpingConstant(Section.TriangleSection* e, double* _Iw)
	{
		double numerator = *(double*)((byte*)e + 400) * 3.0 * *(double*)((byte*)e + 384) + *(double*)((byte*)e + 392) * 2.0 * *(double*)((byte*)e + 376);
		double denominator = *(double*)((byte*)e + 400) * 6.0 * *(double*)((byte*)e + 384) + *(double*)((byte*)e + 392) * *(double*)((byte*)e + 376);
		double ratio = numerator / denominator;
		double flangeTerm = *(double*)((byte*)e + 400) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 376) * *(double*)((byte*)e + 376) / 12.0;
		*_Iw = ratio * flangeTerm;
		return true;
	}

	/// <summary>
	/// The 400·384 product appears twice, so this is 5/6 of twice that area; 1 and 10 give about
	/// 16.67.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TriangleShearAreaX(Section.TriangleSection* e, double* _Asx)
	{
		*_Asx = (*(double*)((byte*)e + 400) * *(double*)((byte*)e + 384) + *(double*)((byte*)e + 400) * *(double*)((byte*)e + 384)) * 0.8333333333333334;
		return true;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TriangleShearAreaY(Section.TriangleSection* e, double* _Asy)
	{
		*_Asy = *(double*)((byte*)e + 392) * *(double*)((byte*)e + 376);
		return true;
	}

	/// <summary>
	/// The web length is half of 376 minus 400, and the whole bracket is doubled at the end. The
	/// bracket holds a flange leg term (0.21, 12b⁴), a web leg term (0.105, 192L⁴) and a joint term
	/// weighted by (0.076r/tf + 0.07)·tw/tf. With r 0 and both thicknesses 1, jointDiameter = 2·(2
	/// − √2) ≈ 1.172, the same as RectangleTorsionConstant gives for r 0 and t 1.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool TriangleTorsionConstant(Section.TriangleSection* e, double* _Ixx)
	{
		double webLength = *(double*)((byte*)e + 376) * 0.5 - *(double*)((byte*)e + 400);
		double twiceRadius = *(double*)((byte*)e + 408) * 2.0;
		double jointDiameter = (*(double*)((byte*)e + 400) + *(double*)((byte*)e + 392) + *(double*)((byte*)e + 408) * 3.0 - Math.Sqrt((twiceRadius + *(double*)((byte*)e + 400)) * 2.0 * (twiceRadius + *(double*)((byte*)e + 392)))) * 2.0;
		double flangeThickness = *(double*)((byte*)e + 400);
		double webThickness = *(double*)((byte*)e + 392);
		*_Ixx = ((0.3333333333333333 - (1.0 - flangeThickness * flangeThickness * *(double*)((byte*)e + 400) * *(double*)((byte*)e + 400) / (*(double*)((byte*)e + 384) * 12.0 * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384) * *(double*)((byte*)e + 384))) * (*(double*)((byte*)e + 400) * 0.21 / *(double*)((byte*)e + 384))) * (*(double*)((byte*)e + 384) * *(double*)((byte*)e + 400) * *(double*)((byte*)e + 400) * *(double*)((byte*)e + 400)) + (0.3333333333333333 - (1.0 - webThickness * webThickness * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) / (webLength * 192.0 * webLength * webLength * webLength)) * (*(double*)((byte*)e + 392) * 0.105 / webLength)) * (webLength * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392) * *(double*)((byte*)e + 392)) + (*(double*)((byte*)e + 408) * 0.076 / *(double*)((byte*)e + 400) + 0.07) * (*(double*)((byte*)e + 392) / *(double*)((byte*)e + 400)) * jointDiameter * jointDiameter * jointDiameter * jointDiameter) * 2.0;
		return true;
	}

	/// <summary>
	/// Same allocate, construct, free-on-throw pattern with 424 bytes and bfb.
	/// </summary>
	internal unsafe static Section.SectionData* CloneCurvedSection(Section.CurvedSection* e)
	{
		Section.CurvedSection* memory = (Section.CurvedSection*)@new(424u);
		bool constructed = false;
		Section.CurvedSection* copy;
		try
		{
			if (memory != null)
			{
				copy = bfb(memory, e);
			}
			else
			{
				copy = null;
			}
			constructed = true;
		}
		finally
		{
			if (!constructed)
			{
				delete((void*)memory);
			}
		}
		return (Section.SectionData*)copy;
	}

	/// <summary>
	/// Runs bby first and then reads the double at offset 80, as the tee methods do. It returns
	/// that value times h²/4 with h at 376; for example, 2 and 10 give 50.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CurvedWarpingConstant(Section.CurvedSection* e, double* _Iw)
	{
		bby((Section.SectionData*)e);
		double inertiaSum = *(double*)((byte*)e + 80);
		double length = *(double*)((byte*)e + 376);
		*_Iw = inertiaSum * length * length * 0.25;
		return true;
	}

	/// <summary>
	/// Same doubled-product formula as TriangleShearAreaX over offsets 400 and 384.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CurvedShearAreaX(Section.CurvedSection* e, double* _Asx)
	{
		*_Asx = (*(double*)((byte*)e + 400) * *(double*)((byte*)e + 384) + *(double*)((byte*)e + 400) * *(double*)((byte*)e + 384)) * 0.8333333333333334;
		return true;
	}

	/// <summary>
	/// Plain product of the doubles at 392 and 376, with no 5/6 factor.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool CurvedShearAreaY(Section.CurvedSection* e, double* _Asy)
	{
		*_Asy = *(double*)((byte*)e + 392) * *(double*)((byte*)e + 376);
		return true;
	}
}
