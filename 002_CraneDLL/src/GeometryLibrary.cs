/*
 * Provides 3D vector arithmetic and 4×4 transform matrices built from plain doubles. GeVecPt3D
 * holds public x, y, z fields, and its operators, cross product and rotation methods all return
 * new instances; only Normalize changes the vector it is called on. GeMatrix44 keeps its 16
 * entries in row-major order, and its Set methods overwrite every entry and return the same
 * instance so calls can be chained. Each matrix rotation setter gives the same result as the
 * GeVecPt3D rotation method with the same axis letter when a row vector [x y z 1] is multiplied on
 * the left. The two types don't reference each other here.
 */
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// A new instance built without arguments is (0, 0, 0). Operands are read and never written, so a
/// null operand throws NullReferenceException when its fields are accessed.
/// </summary>
public class GeVecPt3D
{
    public static GeVecPt3D operator +(GeVecPt3D P1, GeVecPt3D P2)
    {
        GeVecPt3D pt3D = new GeVecPt3D();
        pt3D.x = P1.x + P2.x;
        pt3D.y = P1.y + P2.y;
        pt3D.z = P1.z + P2.z;
        return pt3D;
    }

    public static GeVecPt3D operator -(GeVecPt3D P1, GeVecPt3D P2)
    {
        GeVecPt3D pt3D = new GeVecPt3D();
        pt3D.x = P1.x - P2.x;
        pt3D.y = P1.y - P2.y;
        pt3D.z = P1.z - P2.z;
        return pt3D;
    }

    //重载向量*运算
    public static double operator *(GeVecPt3D P1, GeVecPt3D P2)
    {
        // Dot product, not a vector: (1,2,3)*(4,5,6) = 4 + 10 + 18 = 32. Overload resolution picks
        // this one when both operands are vectors and the scaling overload when the right operand
        // is a double.
        return P1.x * P2.x + P1.y * P2.y + P1.z * P2.z;
    }

    //重载向量数量乘(数量写在后面)
    public static GeVecPt3D operator *(GeVecPt3D P1, double val)
    {
        GeVecPt3D pt3D = new GeVecPt3D();
        pt3D.x = P1.x * val;
        pt3D.y = P1.y * val;
        pt3D.z = P1.z * val;
        return pt3D;
    }

    //重载/运算符
    public static GeVecPt3D operator /(GeVecPt3D P1, double val)
    {
        // Double division doesn't throw on zero: nonzero components become infinities and zero
        // components become NaN.
        GeVecPt3D pt3D = new GeVecPt3D();
        pt3D.x = P1.x / val;
        pt3D.y = P1.y / val;
        pt3D.z = P1.z / val;
        return pt3D;
    }


    /*----------------------以下为成员函数——————————*/

    public GeVecPt3D()
    {
    }

    //构造函数
    public GeVecPt3D(double _X, double _Y, double _Z)
    {
        this.x = _X; this.y = _Y; this.z = _Z;
    }

    /// <summary>
    /// 向量叉乘
    /// </summary>
    /// <param name="P"></param>
    /// <returns></returns>
    public GeVecPt3D CrossMult(GeVecPt3D P)
    {
        // Computes this × P, so the operand order matters: (1,0,0).CrossMult((0,1,0)) gives (0·0 −
        // 1·0, 0·0 − 1·0, 1·1 − 0·0) = (0,0,1), and swapping the two vectors gives (0,0,−1).
        return new GeVecPt3D(
            this.y * P.z - P.y * this.z,
            P.x * this.z - this.x * P.z,
            P.y * this.x - this.y * P.x
            );
    }

    /// <summary>
    /// 向量的模 的平方
    /// </summary>
    /// <returns></returns>
    public double Length2()
    {
        // Skips the square root, so comparing two of these values orders vectors the same way
        // Length does.
        return this.x * this.x + this.y * this.y + this.z * this.z;
    }

    /// <summary>
    /// 向量的模
    /// </summary>
    /// <returns></returns>
    public double Length()
    {
        return Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
    }

    /// <summary>
    /// 向量单位化
    /// </summary>
    public void Normalize()
    {
        // Divides in place by the current length; a zero vector gives 0/0, so all three components
        // become NaN.
        double length = Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
        this.x = this.x / length;
        this.y = this.y / length;
        this.z = this.z / length;
    }

    /// <summary>
    /// 判断向量是否相等
    /// </summary>
    /// <param name="P"></param>
    /// <param name="Delta"></param>
    /// <returns></returns>
    public bool isEqual(GeVecPt3D P, double Delta = 0)
    {
        // With a nonzero Delta every component must differ by strictly less than Delta, so the
        // comparison uses < and not <=. A zero Delta requires exact equality.
        if (Delta == 0)
            return this.x == P.x && this.y == P.y && this.z == P.z;
        return Math.Abs(this.x - P.x) < Delta && Math.Abs(this.y - P.y) < Delta && Math.Abs(this.z - P.z) < Delta;
    }

    //####向量与各个坐标的反正弦######  
    public double Angle_X()
    {
        // Asin of x over the length, in −π/2..π/2: the signed angle between the vector and the y–z
        // plane. Example (1,1,0): asin(1/√2) = π/4. A zero vector yields NaN.
        return Math.Asin(this.x / Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z));
    }

    /// <summary>
    /// Same as Angle_X using y, i.e. the signed angle to the x–z plane.
    /// </summary>
    public double Angle_Y()
    {
        return Math.Asin(this.y / Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z));
    }

    /// <summary>
    /// Same as Angle_X using z, i.e. the signed angle to the x–y plane.
    /// </summary>
    public double Angle_Z()
    {
        return Math.Asin(this.z / Math.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z));
    }

    //########向量在坐标平面内的方位角(0~2π)########  
    public double sinAngle_X()
    {
        // Uses only x and y. Acos gives 0..π measured from +y; when x > 0 the result is subtracted
        // from the constant so it lands past π. Examples: (−1,0) gives π/2 ≈ 1.571; (1,0) gives
        // the constant − π/2 ≈ 4.712. With x exactly 0 the first branch is taken, so (0,−1) gives
        // π. Both components zero yields NaN.
        double length = Math.Sqrt(this.y * this.y + this.x * this.x);
        if (this.x <= 0)
        {
            return Math.Acos(this.y / length);
        }
        else
        {
            return 6.283185307178386 - Math.Acos(this.y / length);
        }
    }

    /// <summary>
    /// Same scheme in the y–z plane: measured from +z, and y &gt; 0 picks the subtracted branch.
    /// </summary>
    public double sinAngle_Y()
    {
        double length = Math.Sqrt(this.y * this.y + this.z * this.z);
        if (this.y <= 0)
        {
            return Math.Acos(this.z / length);
        }
        else
        {
            return 6.283185307178386 - Math.Acos(this.z / length);
        }
    }

    /// <summary>
    /// Same scheme in the z–x plane: measured from +x, and z &gt; 0 picks the subtracted branch.
    /// </summary>
    public double sinAngle_Z()
    {
        double length = Math.Sqrt(this.x * this.x + this.z * this.z);
        if (this.z <= 0)
        {
            return Math.Acos(this.x / length);
        }
        else
        {
            return 6.283185307178386 - Math.Acos(this.x / length);
        }
    }

    //########向量在坐标平面内的方位角(0~2π)########  
    public double cosAngle_X()
    {
        // Polar angle in the x–y plane measured from +x; the y < 0 case is subtracted from the
        // constant. Example (0,−1): acos(0) = π/2, y < 0, so the constant − π/2 ≈ 4.712. With y
        // exactly 0, (−1,0) stays on the first branch and gives π.
        double length = Math.Sqrt(this.x * this.x + this.y * this.y);
        if (this.y >= 0)
        {
            return Math.Acos(this.x / length);
        }
        else
        {
            return 6.283185307178386 - Math.Acos(this.x / length);
        }
    }

    /// <summary>
    /// Same scheme in the y–z plane: measured from +y, with z &lt; 0 picking the subtracted branch.
    /// </summary>
    public double cosAngle_Y()
    {
        double length = Math.Sqrt(this.y * this.y + this.z * this.z);
        if (this.z >= 0)
        {
            return Math.Acos(this.y / length);
        }
        else
        {
            return 6.283185307178386 - Math.Acos(this.y / length);
        }
    }

    /// <summary>
    /// Same scheme in the z–x plane: measured from +z, with x &lt; 0 picking the subtracted branch.
    /// </summary>
    public double cosAngle_Z()
    {
        double length = Math.Sqrt(this.z * this.z + this.x * this.x);
        if (this.x >= 0)
        {
            return Math.Acos(this.z / length);
        }
        else
        {
            return 6.283185307178386 - Math.Acos(this.z / length);
        }
    }

    /// <summary>
    /// 求两向量之间的夹角大小
    /// </summary>
    /// <param name="other"></param>
    /// <returns></returns>
    public double angle(GeVecPt3D other)
    {
        // Unsigned angle in 0..π from the dot product over the product of the lengths; if either
        // vector has zero length the division gives NaN or an infinity and Acos returns NaN.
        double result_mo = this.Length() * other.Length();
        double result_cos = (this.x * other.x + this.y * other.y + this.z * other.z) / result_mo;
        return Math.Acos(result_cos);
    }

    /// <summary>
    /// 世界坐标系绕Z轴旋转
    /// </summary>
    /// <param name="cEta"></param>
    /// <returns></returns>
    public GeVecPt3D roatZ(double cEta)
    {
        // The code keeps x and turns the (y, z) pair by cEta radians. Example: (0,1,0) with cEta =
        // π/2 gives y = 1·0 − 0·1 = 0 and z = 1·1 + 0·0 = 1, so the result is (0,0,1).
        GeVecPt3D result = new GeVecPt3D();
        double sinEta = Math.Sin(cEta);
        double cosEta = Math.Cos(cEta);
        result.x = this.x;
        result.y = this.y * cosEta - this.z * sinEta;
        result.z = this.y * sinEta + this.z * cosEta;
        return result;
    }

    /// <summary>
    /// 世界坐标系绕Z轴旋转
    /// </summary>
    /// <param name="cosa"></param>
    /// <param name="sina"></param>
    /// <returns></returns>
    public GeVecPt3D roatZ(double cosa, double sina)
    {
        // Same turn with the cosine and sine supplied by the caller, which saves the trig calls.
        // The pair must satisfy cosa² + sina² = 1; otherwise y and z are also scaled by √(cosa² +
        // sina²).
        GeVecPt3D result = new GeVecPt3D();
        result.x = this.x;
        result.y = this.y * cosa - this.z * sina;
        result.z = cosa * this.z + this.y * sina;
        return result;
    }

    /// <summary>
    /// 世界坐标系绕Y轴旋转
    /// </summary>
    /// <param name="cEta"></param>
    /// <returns></returns>
    public GeVecPt3D roatY(double cEta)
    {
        // Keeps y and turns the (z, x) pair. Example: (1,0,0) with cEta = π/2 gives x = 0 and z =
        // 0 − 1·1 = −1, so the result is (0,0,−1).
        GeVecPt3D result = new GeVecPt3D();
        double sinEta = Math.Sin(cEta);
        double cosEta = Math.Cos(cEta);
        result.x = cosEta * this.x + this.z * sinEta;
        result.y = this.y;
        result.z = this.z * cosEta - sinEta * this.x;
        return result;
    }

    /// <summary>
    /// 世界坐标系绕Y轴旋转
    /// </summary>
    /// <param name="cosa"></param>
    /// <param name="sina"></param>
    /// <returns></returns>
    public GeVecPt3D roatY(double cosa, double sina)
    {
        // Precomputed-cosine form of the turn above, with the same unit-pair precondition as the
        // other two-argument overloads.
        GeVecPt3D result = new GeVecPt3D();
        result.x = cosa * this.x + sina * this.z;
        result.y = this.y;
        result.z = cosa * this.z - sina * this.x;
        return result;
    }

    /// <summary>
    /// 世界坐标系绕X轴旋转
    /// </summary>
    /// <param name="cEta"></param>
    /// <returns></returns>
    public GeVecPt3D roatX(double cEta)
    {
        // Keeps z and turns the (x, y) pair. Example: (1,0,0) with cEta = π/2 gives (0,1,0).
        GeVecPt3D result = new GeVecPt3D();
        double sinEta = Math.Sin(cEta);
        double cosEta = Math.Cos(cEta);
        result.x = cosEta * this.x - this.y * sinEta;
        result.y = cosEta * this.y + sinEta * this.x;
        result.z = this.z;
        return result;
    }

    /// <summary>
    /// 世界坐标系绕X轴旋转
    /// </summary>
    /// <param name="cosa"></param>
    /// <param name="sina"></param>
    /// <returns></returns>
    public GeVecPt3D roatX(double cosa, double sina)
    {
        // Precomputed-cosine form of the turn above; cosa and sina must come from one angle for
        // the length to be preserved.
        GeVecPt3D result = new GeVecPt3D();
        result.x = cosa * this.x - this.y * sina;
        result.y = cosa * this.y + sina * this.x;
        result.z = this.z;
        return result;
    }

    //数据成员
    public double x;
    public double y;
    public double z;
};
/// <summary>
/// A 4×4 matrix whose transforms put translation in the last row, so points are row vectors [x y z
/// 1] multiplied on the left of the matrix.
/// </summary>
public class GeMatrix44
{
    //构造

    public GeMatrix44(double p1, double p2, double p3, double p4,
        double p5, double p6, double p7, double p8,
        double p9, double p10, double p11, double p12,
        double p13, double p14, double p15, double p16)
    {
        // Arguments fill the matrix row by row: p1..p4 form row 0 and p13..p16 form row 3.
        this.aMatrix[0] = p1;
        this.aMatrix[1] = p2;
        this.aMatrix[2] = p3;
        this.aMatrix[3] = p4;
        this.aMatrix[4] = p5;
        this.aMatrix[5] = p6;
        this.aMatrix[6] = p7;
        this.aMatrix[7] = p8;
        this.aMatrix[8] = p9;
        this.aMatrix[9] = p10;
        this.aMatrix[10] = p11;
        this.aMatrix[11] = p12;
        this.aMatrix[12] = p13;
        this.aMatrix[13] = p14;
        this.aMatrix[14] = p15;
        this.aMatrix[15] = p16;
    }

    //矩阵的转置
    public void GetTranspose()
    {
        // Swaps in place each of the six pairs mirrored across the diagonal, leaving indices 0, 5,
        // 10 and 15 untouched. It returns nothing and replaces the matrix's own contents.
        double allMax;   //用于保留每次交换的值
        //交换1.2；
        allMax = this.aMatrix[1];
        this.aMatrix[1] = this.aMatrix[4];
        this.aMatrix[4] = allMax;
        //交换2.3；
        allMax = this.aMatrix[2];
        this.aMatrix[2] = this.aMatrix[8];
        this.aMatrix[8] = allMax;
        //交换3.4；
        allMax = this.aMatrix[3];
        this.aMatrix[3] = this.aMatrix[12];
        this.aMatrix[12] = allMax;
        //交换2.4；
        allMax = this.aMatrix[6];
        this.aMatrix[6] = this.aMatrix[9];
        this.aMatrix[9] = allMax;
        //交换3.2；
        allMax = this.aMatrix[7];
        this.aMatrix[7] = this.aMatrix[13];
        this.aMatrix[13] = allMax;
        //交换4.3；
        allMax = this.aMatrix[11];
        this.aMatrix[11] = this.aMatrix[14];
        this.aMatrix[14] = allMax;
    }

    //按行列访问矩阵元素
    public double this[int i, int j]
    {
        // Row-major mapping i*4 + j. The two indices aren't checked separately: [0,5] reaches the
        // same slot as [1,1], and only a combined index outside 0..15 throws
        // IndexOutOfRangeException.
        get { return aMatrix[i * 4 + j]; }
        set { aMatrix[i * 4 + j] = value; }
    }

    // 第二种
    public double GetXX(int i, int j)
    {
        // Same lookup as the indexer's getter, with the same combined-index behaviour.
        return aMatrix[i * 4 + j];
    }

    public GeMatrix44()
    {
        // The array field initializer runs before this constructor body, so the 16 slots already
        // exist when they are set to the identity.
        this.SetMatrixUnit();
    }

    //保存矩阵数据
    private double[] aMatrix = new double[16];

    //用于平移（转位矩阵）
    public GeMatrix44 SetMatrixTran(double Tx, double Ty, double Tz)
    {
        // Identity plus (Tx, Ty, Tz) in the last row, so [x y z 1] times this matrix gives [x+Tx
        // y+Ty z+Tz 1].
        this.aMatrix[0] = 1.0f;
        this.aMatrix[1] = 0.0f;
        this.aMatrix[2] = 0.0f;
        this.aMatrix[3] = 0.0f;

        this.aMatrix[4] = 0.0f;
        this.aMatrix[5] = 1.0f;
        this.aMatrix[6] = 0.0f;
        this.aMatrix[7] = 0.0f;

        this.aMatrix[8] = 0.0f;
        this.aMatrix[9] = 0.0f;
        this.aMatrix[10] = 1.0f;
        this.aMatrix[11] = 0.0f;

        this.aMatrix[12] = Tx;
        this.aMatrix[13] = Ty;
        this.aMatrix[14] = Tz;
        this.aMatrix[15] = 1.0f;
        return this;
    }

    //用于缩放
    public GeMatrix44 SetMatrixScale(double Tx, double Ty, double Tz, double Sx, double Sy, double Sz)
    {
        // Diagonal scale factors; the last row is filled in below.
        this.aMatrix[0] = Sx;
        this.aMatrix[1] = 0.0f;
        this.aMatrix[2] = 0.0f;
        this.aMatrix[3] = 0.0f;

        this.aMatrix[4] = 0.0f;
        this.aMatrix[5] = Sy;
        this.aMatrix[6] = 0.0f;
        this.aMatrix[7] = 0.0f;

        this.aMatrix[8] = 0.0f;
        this.aMatrix[9] = 0.0f;
        this.aMatrix[10] = Sz;
        this.aMatrix[11] = 0.0f;

        // The (1 − S)·T terms make this a scale about the point (Tx, Ty, Tz). Example: with Tx = 2
        // and Sx = 3, x = 2 maps to 3·2 + (1 − 3)·2 = 2, so it stays fixed, and x = 3 maps to 9 −
        // 4 = 5.
        this.aMatrix[12] = (1 - Sx) * Tx;
        this.aMatrix[13] = (1 - Sy) * Ty;
        this.aMatrix[14] = (1 - Sz) * Tz;
        this.aMatrix[15] = 1.0f;
        return this;
    }

    //创建Z轴旋转矩阵
    public GeMatrix44 SetMatrixRotationZ(double Ceta)
    {
        // Leaves x alone and turns y and z. For a row vector this gives y' = y·cos − z·sin and z'
        // = y·sin + z·cos, the same result as GeVecPt3D.roatZ.
        this.aMatrix[0] = 1.0f;
        this.aMatrix[1] = 0.0f;
        this.aMatrix[2] = 0.0f;
        this.aMatrix[3] = 0.0f;

        this.aMatrix[4] = 0.0f;
        this.aMatrix[5] = Math.Cos(Ceta);
        this.aMatrix[6] = Math.Sin(Ceta);
        this.aMatrix[7] = 0.0f;

        this.aMatrix[8] = 0.0f;
        this.aMatrix[9] = -(Math.Sin(Ceta));
        this.aMatrix[10] = Math.Cos(Ceta);
        this.aMatrix[11] = 0.0f;

        this.aMatrix[12] = 0.0f;
        this.aMatrix[13] = 0.0f;
        this.aMatrix[14] = 0.0f;
        this.aMatrix[15] = 1.0f;
        return this;
    }

    //创建Y轴旋转矩阵
    public GeMatrix44 SetMatrixRotationY(double Ceta)
    {
        // For a row vector this gives x' = x·cos + z·sin and z' = −x·sin + z·cos, the same result
        // as GeVecPt3D.roatY.
        this.aMatrix[0] = Math.Cos(Ceta);
        this.aMatrix[1] = 0.0f;
        this.aMatrix[2] = -(Math.Sin(Ceta));
        this.aMatrix[3] = 0.0f;

        this.aMatrix[4] = 0.0f;
        this.aMatrix[5] = 1.0f;
        this.aMatrix[6] = 0.0f;
        this.aMatrix[7] = 0.0f;

        this.aMatrix[8] = Math.Sin(Ceta);
        this.aMatrix[9] = 0.0f;
        this.aMatrix[10] = Math.Cos(Ceta);
        this.aMatrix[11] = 0.0f;

        this.aMatrix[12] = 0.0f;
        this.aMatrix[13] = 0.0f;
        this.aMatrix[14] = 0.0f;
        this.aMatrix[15] = 1.0f;
        return this;
    }

    //创建X轴旋转矩阵
    public GeMatrix44 SetMatrixRotationX(double Ceta)
    {
        // For a row vector this gives x' = x·cos − y·sin and y' = x·sin + y·cos, the same result
        // as GeVecPt3D.roatX.
        this.aMatrix[0] = Math.Cos(Ceta);
        this.aMatrix[1] = Math.Sin(Ceta);
        this.aMatrix[2] = 0.0f;
        this.aMatrix[3] = 0.0f;

        this.aMatrix[4] = -(Math.Sin(Ceta));
        this.aMatrix[5] = Math.Cos(Ceta);
        this.aMatrix[6] = 0.0f;
        this.aMatrix[7] = 0.0f;

        this.aMatrix[8] = 0.0f;
        this.aMatrix[9] = 0.0f;
        this.aMatrix[10] = 1.0f;
        this.aMatrix[11] = 0.0f;

        this.aMatrix[12] = 0.0f;
        this.aMatrix[13] = 0.0f;
        this.aMatrix[14] = 0.0f;
        this.aMatrix[15] = 1.0f;
        return this;
    }

    /*----------------------矩阵与矩阵点点乘法--------------------*/
    static public GeMatrix44 operator *(GeMatrix44 Mat_1, GeMatrix44 Mat_2)
    {
        //返回类型
        GeMatrix44 geMaFinally = new GeMatrix44();//保存类型
        // Standard product: entry (i, j) is the sum over k of Mat_1(i, k)·Mat_2(k, j). The result
        // starts as the identity from the default constructor, but every entry is overwritten, and
        // neither operand is changed. With row vectors, p·(Mat_1·Mat_2) applies Mat_1 first and
        // then Mat_2.
        geMaFinally.aMatrix[0] =
            Mat_1.aMatrix[0] * Mat_2.aMatrix[0] +
            Mat_1.aMatrix[1] * Mat_2.aMatrix[4] +
            Mat_1.aMatrix[2] * Mat_2.aMatrix[8] +
            Mat_1.aMatrix[3] * Mat_2.aMatrix[12];

        geMaFinally.aMatrix[1] =
            Mat_1.aMatrix[0] * Mat_2.aMatrix[1] +
            Mat_1.aMatrix[1] * Mat_2.aMatrix[5] +
            Mat_1.aMatrix[2] * Mat_2.aMatrix[9] +
            Mat_1.aMatrix[3] * Mat_2.aMatrix[13];

        geMaFinally.aMatrix[2] =
            Mat_1.aMatrix[0] * Mat_2.aMatrix[2] +
            Mat_1.aMatrix[1] * Mat_2.aMatrix[6] +
            Mat_1.aMatrix[2] * Mat_2.aMatrix[10] +
            Mat_1.aMatrix[3] * Mat_2.aMatrix[14];

        geMaFinally.aMatrix[3] =
            Mat_1.aMatrix[0] * Mat_2.aMatrix[3] +
            Mat_1.aMatrix[1] * Mat_2.aMatrix[7] +
            Mat_1.aMatrix[2] * Mat_2.aMatrix[11] +
            Mat_1.aMatrix[3] * Mat_2.aMatrix[15];

        geMaFinally.aMatrix[4] =
            Mat_1.aMatrix[4] * Mat_2.aMatrix[0] +
            Mat_1.aMatrix[5] * Mat_2.aMatrix[4] +
            Mat_1.aMatrix[6] * Mat_2.aMatrix[8] +
            Mat_1.aMatrix[7] * Mat_2.aMatrix[12];

        geMaFinally.aMatrix[5] =
            Mat_1.aMatrix[4] * Mat_2.aMatrix[1] +
            Mat_1.aMatrix[5] * Mat_2.aMatrix[5] +
            Mat_1.aMatrix[6] * Mat_2.aMatrix[9] +
            Mat_1.aMatrix[7] * Mat_2.aMatrix[13];

        geMaFinally.aMatrix[6] =
            Mat_1.aMatrix[4] * Mat_2.aMatrix[2] +
            Mat_1.aMatrix[5] * Mat_2.aMatrix[6] +
            Mat_1.aMatrix[6] * Mat_2.aMatrix[10] +
            Mat_1.aMatrix[7] * Mat_2.aMatrix[14];

        geMaFinally.aMatrix[7] =
            Mat_1.aMatrix[4] * Mat_2.aMatrix[3] +
            Mat_1.aMatrix[5] * Mat_2.aMatrix[7] +
            Mat_1.aMatrix[6] * Mat_2.aMatrix[11] +
            Mat_1.aMatrix[7] * Mat_2.aMatrix[15];

        geMaFinally.aMatrix[8] =
            Mat_1.aMatrix[8] * Mat_2.aMatrix[0] +
            Mat_1.aMatrix[9] * Mat_2.aMatrix[4] +
            Mat_1.aMatrix[10] * Mat_2.aMatrix[8] +
            Mat_1.aMatrix[11] * Mat_2.aMatrix[12];

        geMaFinally.aMatrix[9] =
            Mat_1.aMatrix[8] * Mat_2.aMatrix[1] +
            Mat_1.aMatrix[9] * Mat_2.aMatrix[5] +
            Mat_1.aMatrix[10] * Mat_2.aMatrix[9] +
            Mat_1.aMatrix[11] * Mat_2.aMatrix[13];

        geMaFinally.aMatrix[10] =
            Mat_1.aMatrix[8] * Mat_2.aMatrix[2] +
            Mat_1.aMatrix[9] * Mat_2.aMatrix[6] +
            Mat_1.aMatrix[10] * Mat_2.aMatrix[10] +
            Mat_1.aMatrix[11] * Mat_2.aMatrix[14];

        geMaFinally.aMatrix[11] =
            Mat_1.aMatrix[8] * Mat_2.aMatrix[3] +
            Mat_1.aMatrix[9] * Mat_2.aMatrix[7] +
            Mat_1.aMatrix[10] * Mat_2.aMatrix[11] +
            Mat_1.aMatrix[11] * Mat_2.aMatrix[15];

        geMaFinally.aMatrix[12] =
            Mat_1.aMatrix[12] * Mat_2.aMatrix[0] +
            Mat_1.aMatrix[13] * Mat_2.aMatrix[4] +
            Mat_1.aMatrix[14] * Mat_2.aMatrix[8] +
            Mat_1.aMatrix[15] * Mat_2.aMatrix[12];

        geMaFinally.aMatrix[13] =
            Mat_1.aMatrix[12] * Mat_2.aMatrix[1] +
            Mat_1.aMatrix[13] * Mat_2.aMatrix[5] +
            Mat_1.aMatrix[14] * Mat_2.aMatrix[9] +
            Mat_1.aMatrix[15] * Mat_2.aMatrix[13];

        geMaFinally.aMatrix[14] =
            Mat_1.aMatrix[12] * Mat_2.aMatrix[2] +
            Mat_1.aMatrix[13] * Mat_2.aMatrix[6] +
            Mat_1.aMatrix[14] * Mat_2.aMatrix[10] +
            Mat_1.aMatrix[15] * Mat_2.aMatrix[14];

        geMaFinally.aMatrix[15] =
            Mat_1.aMatrix[12] * Mat_2.aMatrix[3] +
            Mat_1.aMatrix[13] * Mat_2.aMatrix[7] +
            Mat_1.aMatrix[14] * Mat_2.aMatrix[11] +
            Mat_1.aMatrix[15] * Mat_2.aMatrix[15];

        return geMaFinally;
    }

    //设置单位矩阵
    public void SetMatrixUnit()
    {
        // Resets all 16 entries, so it also clears any earlier transform on an existing matrix.
        // Unlike the Set methods, it returns nothing and cannot be chained.
        this.aMatrix[0] = 1.0f;
        this.aMatrix[1] = 0.0f;
        this.aMatrix[2] = 0.0f;
        this.aMatrix[3] = 0.0f;

        this.aMatrix[4] = 0.0f;
        this.aMatrix[5] = 1.0f;
        this.aMatrix[6] = 0.0f;
        this.aMatrix[7] = 0.0f;

        this.aMatrix[8] = 0.0f;
        this.aMatrix[9] = 0.0f;
        this.aMatrix[10] = 1.0f;
        this.aMatrix[11] = 0.0f;

        this.aMatrix[12] = 0.0f;
        this.aMatrix[13] = 0.0f;
        this.aMatrix[14] = 0.0f;
        this.aMatrix[15] = 1.0f;
    }

}
