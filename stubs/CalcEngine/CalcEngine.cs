// Stand-in for the CalcEngine expression library (namespace CalcEngine), which no package registry
// here serves. Only what the model probe calls: Functions (name -> FunctionDefinition), Variables
// and Evaluate(string), which parses and works out an Excel-like expression: numbers, "text",
// variables, + - * / ^ & (text join), = <> < > <= >=, parentheses and the functions listed in
// the constructor. Names are not case-sensitive; a leading '=' is allowed.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CalcEngine
{
    public delegate object CalcEngineFunction(List<object> parms);

    public class FunctionDefinition
    {
        public int ParmMin, ParmMax;
        public CalcEngineFunction Function;

        public FunctionDefinition(int parmMin, int parmMax, CalcEngineFunction function)
        {
            ParmMin = parmMin;
            ParmMax = parmMax;
            Function = function;
        }
    }

    public class CalcEngine
    {
        Dictionary<string, FunctionDefinition> _fns = new Dictionary<string, FunctionDefinition>(StringComparer.OrdinalIgnoreCase);
        Dictionary<string, object> _vars = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        string _expr;
        int _pos;

        public CalcEngine()
        {
            // Only these functions are registered. The CalcEngine library itself registers many
            // more, for example PI, COUNT and FIND. In this stub, a call to one of those throws
            // "Unknown function".
            const int many = int.MaxValue;
            _fns.Add("ABS", new FunctionDefinition(1, 1, p => Math.Abs(Num(p[0]))));
            _fns.Add("INT", new FunctionDefinition(1, 1, p => Math.Floor(Num(p[0]))));
            _fns.Add("ROUND", new FunctionDefinition(1, 2, p => Math.Round(Num(p[0]), p.Count > 1 ? (int)Num(p[1]) : 0, MidpointRounding.AwayFromZero)));
            _fns.Add("SQRT", new FunctionDefinition(1, 1, p => Math.Sqrt(Num(p[0]))));
            _fns.Add("POWER", new FunctionDefinition(2, 2, p => Math.Pow(Num(p[0]), Num(p[1]))));
            _fns.Add("SUM", new FunctionDefinition(1, many, p => { double s = 0; foreach (object o in p) s += Num(o); return s; }));
            _fns.Add("AVERAGE", new FunctionDefinition(1, many, p => { double s = 0; foreach (object o in p) s += Num(o); return s / p.Count; }));
            _fns.Add("MIN", new FunctionDefinition(1, many, p => { double s = Num(p[0]); foreach (object o in p) s = Math.Min(s, Num(o)); return s; }));
            _fns.Add("MAX", new FunctionDefinition(1, many, p => { double s = Num(p[0]); foreach (object o in p) s = Math.Max(s, Num(o)); return s; }));
            _fns.Add("IF", new FunctionDefinition(2, 3, p => Bool(p[0]) ? p[1] : (p.Count > 2 ? p[2] : (object)false)));
            _fns.Add("AND", new FunctionDefinition(1, many, p => { foreach (object o in p) if (!Bool(o)) return false; return true; }));
            _fns.Add("OR", new FunctionDefinition(1, many, p => { foreach (object o in p) if (Bool(o)) return true; return false; }));
            _fns.Add("NOT", new FunctionDefinition(1, 1, p => !Bool(p[0])));
            _fns.Add("CONCATENATE", new FunctionDefinition(1, many, p => { string s = ""; foreach (object o in p) s += Text(o); return s; }));
            _fns.Add("LEN", new FunctionDefinition(1, 1, p => (double)Text(p[0]).Length));
            _fns.Add("LEFT", new FunctionDefinition(1, 2, p => { string s = Text(p[0]); int n = p.Count > 1 ? (int)Num(p[1]) : 1; return s.Substring(0, Math.Min(Math.Max(n, 0), s.Length)); }));
            _fns.Add("RIGHT", new FunctionDefinition(1, 2, p => { string s = Text(p[0]); int n = Math.Min(Math.Max(p.Count > 1 ? (int)Num(p[1]) : 1, 0), s.Length); return s.Substring(s.Length - n); }));
            _fns.Add("MID", new FunctionDefinition(3, 3, p => { string s = Text(p[0]); int a = Math.Min(Math.Max((int)Num(p[1]) - 1, 0), s.Length); return s.Substring(a, Math.Min(Math.Max((int)Num(p[2]), 0), s.Length - a)); }));
            _fns.Add("UPPER", new FunctionDefinition(1, 1, p => Text(p[0]).ToUpper()));
            _fns.Add("LOWER", new FunctionDefinition(1, 1, p => Text(p[0]).ToLower()));
            _fns.Add("TRIM", new FunctionDefinition(1, 1, p => Text(p[0]).Trim()));
        }

        public Dictionary<string, FunctionDefinition> Functions
        {
            get { return _fns; }
        }

        public Dictionary<string, object> Variables
        {
            get { return _vars; }
        }

        public object Evaluate(string expression)
        {
            _expr = expression.Trim();
            _pos = (_expr.Length > 0 && _expr[0] == '=') ? 1 : 0;
            object result = Comparison();
            Skip();
            if (_pos < _expr.Length) throw new Exception("Syntax error at '" + _expr.Substring(_pos) + "'");
            return result;
        }

        // comparison := join (op join)*, join := sum ('&' sum)*, sum := product (+|- product)*,
        // product := power (*|/ power)*, power := unary ('^' unary)*
        object Comparison()
        {
            object a = Join();
            for (string op; (op = Op("<=", ">=", "<>", "=", "<", ">")) != null; )
            {
                object b = Join();
                int c;
                if (IsNum(a) && IsNum(b)) c = Num(a).CompareTo(Num(b));
                else c = string.Compare(Text(a), Text(b), StringComparison.OrdinalIgnoreCase);
                switch (op)
                {
                    case "=": a = c == 0; break;
                    case "<>": a = c != 0; break;
                    case "<": a = c < 0; break;
                    case ">": a = c > 0; break;
                    case "<=": a = c <= 0; break;
                    default: a = c >= 0; break;
                }
            }
            return a;
        }

        object Join()
        {
            object a = Sum();
            while (Op("&") != null) a = Text(a) + Text(Sum());
            return a;
        }

        object Sum()
        {
            object a = Product();
            for (string op; (op = Op("+", "-")) != null; )
            {
                double b = Num(Product());
                a = op == "+" ? Num(a) + b : Num(a) - b;
            }
            return a;
        }

        object Product()
        {
            object a = Power();
            for (string op; (op = Op("*", "/")) != null; )
            {
                double b = Num(Power());
                if (op == "/" && b == 0) throw new Exception("Division by zero");
                a = op == "*" ? Num(a) * b : Num(a) / b;
            }
            return a;
        }

        object Power()
        {
            object a = Unary();
            while (Op("^") != null) a = Math.Pow(Num(a), Num(Unary()));
            return a;
        }

        object Unary()
        {
            if (Op("-") != null) return -Num(Unary());
            if (Op("+") != null) return Num(Unary());
            return Primary();
        }

        object Primary()
        {
            Skip();
            if (_pos >= _expr.Length) throw new Exception("Unexpected end of expression");
            char ch = _expr[_pos];
            if (ch == '(')
            {
                _pos++;
                object v = Comparison();
                Expect(')');
                return v;
            }
            if (ch == '"')
            {
                string s = "";
                for (_pos++; ; _pos++)
                {
                    if (_pos >= _expr.Length) throw new Exception("Unterminated string");
                    if (_expr[_pos] == '"')
                    {
                        if (_pos + 1 < _expr.Length && _expr[_pos + 1] == '"') _pos++;
                        else { _pos++; return s; }
                    }
                    s += _expr[_pos];
                }
            }
            if (char.IsDigit(ch) || ch == '.')
            {
                int start = _pos;
                while (_pos < _expr.Length && (char.IsDigit(_expr[_pos]) || _expr[_pos] == '.')) _pos++;
                if (_pos < _expr.Length && (_expr[_pos] == 'e' || _expr[_pos] == 'E'))
                {
                    int e = _pos++;
                    if (_pos < _expr.Length && (_expr[_pos] == '+' || _expr[_pos] == '-')) _pos++;
                    if (_pos < _expr.Length && char.IsDigit(_expr[_pos])) { while (_pos < _expr.Length && char.IsDigit(_expr[_pos])) _pos++; }
                    else _pos = e;
                }
                double d;
                if (!double.TryParse(_expr.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    throw new Exception("Bad number '" + _expr.Substring(start, _pos - start) + "'");
                return d;
            }
            if (char.IsLetter(ch) || ch == '_')
            {
                int start = _pos;
                while (_pos < _expr.Length && (char.IsLetterOrDigit(_expr[_pos]) || _expr[_pos] == '_')) _pos++;
                string id = _expr.Substring(start, _pos - start);
                Skip();
                if (_pos < _expr.Length && _expr[_pos] == '(')
                {
                    FunctionDefinition fn;
                    if (!_fns.TryGetValue(id, out fn)) throw new Exception("Unknown function '" + id + "'");
                    _pos++;
                    List<object> parms = new List<object>();
                    Skip();
                    if (_pos < _expr.Length && _expr[_pos] == ')') _pos++;
                    else
                    {
                        parms.Add(Comparison());
                        while (Op(",") != null) parms.Add(Comparison());
                        Expect(')');
                    }
                    if (parms.Count < fn.ParmMin || parms.Count > fn.ParmMax)
                        throw new Exception("Wrong number of parameters for '" + id + "'");
                    return fn.Function(parms);
                }
                object v;
                if (_vars.TryGetValue(id, out v)) return v;
                if (string.Equals(id, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
                if (string.Equals(id, "FALSE", StringComparison.OrdinalIgnoreCase)) return false;
                throw new Exception("Unknown identifier '" + id + "'");
            }
            throw new Exception("Syntax error at '" + _expr.Substring(_pos) + "'");
        }

        void Skip()
        {
            while (_pos < _expr.Length && char.IsWhiteSpace(_expr[_pos])) _pos++;
        }

        // takes the first of the operators that stands next, or gives null
        string Op(params string[] ops)
        {
            Skip();
            foreach (string op in ops)
            {
                if (string.CompareOrdinal(_expr, _pos, op, 0, op.Length) == 0)
                {
                    _pos += op.Length;
                    return op;
                }
            }
            return null;
        }

        void Expect(char c)
        {
            Skip();
            if (_pos >= _expr.Length || _expr[_pos] != c) throw new Exception("Missing '" + c + "'");
            _pos++;
        }

        static bool IsNum(object o)
        {
            double d;
            return o is double || o is bool || (o is string && double.TryParse((string)o, NumberStyles.Float, CultureInfo.InvariantCulture, out d));
        }

        static double Num(object o)
        {
            if (o is double) return (double)o;
            if (o is bool) return (bool)o ? 1 : 0;
            if (o is int) return (int)o;
            double d;
            if (double.TryParse(Text(o), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
            throw new Exception("Cannot convert '" + Text(o) + "' to a number");
        }

        static bool Bool(object o)
        {
            if (o is bool) return (bool)o;
            if (o is string && string.Equals((string)o, "TRUE", StringComparison.OrdinalIgnoreCase)) return true;
            if (o is string && !IsNum(o)) return false;
            return Num(o) != 0;
        }

        static string Text(object o)
        {
            if (o == null) return "";
            if (o is double) return ((double)o).ToString(CultureInfo.CurrentCulture);
            return o.ToString();
        }
    }
}
