/*
 * Exception that carries an integer DebugCode next to its message; the code stays 0 unless a
 * message-taking constructor receives one.
 */
using System;

namespace PelvaVo.Types;

public class ValnoNorException : Exception
{
    public readonly int DebugCode;
    
    public ValnoNorException()
    {
    }

    public ValnoNorException(string message, int debugCode = 0)
        : base(message)
    {
        DebugCode = debugCode;
    }

    public ValnoNorException(string message, Exception inner, int debugCode = 0)
        : base(message, inner)
    {
        DebugCode = debugCode;
    }
}
