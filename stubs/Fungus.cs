// Stand-in for Fungus: a flowchart component with its variables, and the variable types the save code reads.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fungus
{
    public class Flowchart : MonoBehaviour
    {
        public List<Variable> Variables { get; } = new List<Variable>();

        public void SetIntegerVariable(string key, int value)
        {
            foreach (IntegerVariable variable in Variables.OfType<IntegerVariable>().Where(v => v.Key == key))
            {
                variable.Value = value;
            }
        }
    }

    public class Variable
    {
        public string Key { get; set; }
    }

    public class IntegerVariable : Variable
    {
        public int Value { get; set; }
    }
}
