/*
 * Single operator set shared by unary and binary nodes. It covers arithmetic, shifts, comparisons,
 * logical and bitwise forms, increments and decrements, address and dereference, plain and
 * compound assignment, and the comma operator. The field type does not tie a member to an arity,
 * so a BinaryExpression can hold a unary member such as LogicalNot.
 */
using System.Xml.Serialization;

namespace GALDALIA.Core.ASTs {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://syntax-trees.example/ASTs.xsd")]
    public enum Operator {
        Add = 0,
        Subtract = 1,
        Multiply = 2,
        Divide = 3,
        Modulo = 4,
        ShiftLeft = 5,
        ShiftRight = 6,
        Less = 7,
        Greater = 8,
        LessOrEqual = 9,
        GreaterOrEqual = 10,
        Equal = 11,
        NotEqual = 12,
        LogicalAnd = 13,
        LogicalOr = 14,
        LogicalNot = 15,
        BitwiseAnd = 16,
        BitwiseOr = 17,
        BitwiseNot = 18,
        XOr = 19,
        PreIncrement = 20,
        PreDecrement = 21,
        PostIncrement = 22,
        PostDecrement = 23,
        UnaryPlus = 24,
        UnaryMinus = 25,
        Address = 26,
        Dereference = 27,
        Assign = 28,
        AddAssign = 29,
        SubtractAssign = 30,
        MultiplyAssign = 31,
        DivideAssign = 32,
        ModuloAssign = 33,
        ShiftLeftAssign = 34,
        ShiftRightAssign = 35,
        BitwiseAndAssign = 36,
        BitwiseOrAssign = 37,
        XOrAssign = 38,
        /// <summary>
        /// Serialized by name, so Coma is the exact spelling that appears in XML; renaming it
        /// changes the format.
        /// </summary>
        Coma = 39,
    }
}
