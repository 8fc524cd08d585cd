/*
 * Declares a class whose only method, GenerateLoginUrl, has an empty body.
 */
using LorviZo.Net.MessagePipe;
using PelvaVo.Models;

namespace LorviZo.Services;

public class AuthenticationClientV2
{
    public void GenerateLoginUrl()
    {
        
    }
}
