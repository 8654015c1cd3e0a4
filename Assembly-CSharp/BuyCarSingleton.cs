using UnityEngine;
using System.Xml;

/// <summary>
/// The shop values, read from the default values file in Resources.
/// </summary>
public class BuyCarSingleton : Singleton<BuyCarSingleton> {

	public int CantNiveles { get; private set; }

	public void CargarValores() {
		TextAsset archivo = Resources.Load<TextAsset>(CadenaMensajes.nombreArchivoConfiguracionComprasAutosPorDefecto);
		XmlDocument documento = new XmlDocument();
		documento.LoadXml(archivo.text);
		XmlNode raiz = documento.SelectSingleNode(CadenaMensajes.mainRootXML);
		CantNiveles = int.Parse(raiz["CantNiveles"].InnerText);
	}
}
