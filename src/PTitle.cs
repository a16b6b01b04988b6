/*
 * An empty GUI page singleton class deriving from GuiALRORIO.
 */
using UnityEngine;

public class PTitle 
	: GuiALRORIO<PTitle> 
{
}
