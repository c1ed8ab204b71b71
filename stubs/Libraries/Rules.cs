// Stand-in for the workflow rules engine (System.Workflow.Activities.Rules, a .NET Framework-only
// library): a rule's condition and actions are C# expression text over `this`, evaluated for real
// by the DynamicExpresso interpreter.
using System;
using System.Collections.Generic;
using DynamicExpresso;
using System.Workflow.ComponentModel.Compiler;

namespace System.Workflow.ComponentModel.Compiler
{
    /// <summary>
    /// Supplies the types a rule may refer to; the stand-in needs none beyond the validated type.
    /// </summary>
    public interface ITypeProvider
    {
    }
}

namespace System.Workflow.Activities.Rules
{
    /// <summary>
    /// A named condition with the actions to run when it holds (then) and when it does not (else).
    /// </summary>
    public class Rule
    {
        public string Name { get; set; }
        public string Condition { get; set; }
        public List<string> ThenActions { get; } = new List<string>();
        public List<string> ElseActions { get; } = new List<string>();
    }

    /// <summary>
    /// The type the rules are written against: `this` in their text has this type.
    /// </summary>
    public class RuleValidation
    {
        public RuleValidation(Type thisType, ITypeProvider typeProvider)
        {
            ThisType = thisType;
        }

        public Type ThisType { get; }
    }

    /// <summary>
    /// One run of a rule set against an object of the validated type.
    /// </summary>
    public class RuleExecution
    {
        public RuleExecution(RuleValidation validation, object thisObject)
        {
            Validation = validation;
            ThisObject = thisObject;
        }

        public RuleValidation Validation { get; }
        public object ThisObject { get; }
    }

    /// <summary>
    /// Rules run in the order they were added, each once.
    /// </summary>
    public class RuleSet
    {
        public List<Rule> Rules { get; } = new List<Rule>();

        public void Execute(RuleExecution ruleExecution)
        {
            var interpreter = new Interpreter();
            var thisParameter = new Parameter("this", ruleExecution.Validation.ThisType, ruleExecution.ThisObject);

            foreach (Rule rule in Rules)
            {
                bool holds = (bool)interpreter.Parse(rule.Condition, thisParameter).Invoke(ruleExecution.ThisObject);
                foreach (string action in holds ? rule.ThenActions : rule.ElseActions)
                {
                    interpreter.Parse(action, thisParameter).Invoke(ruleExecution.ThisObject);
                }
            }
        }
    }
}
