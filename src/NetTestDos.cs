using UnityEngine;


/**测试发送请求 */
public class NetTestDos
{
}
