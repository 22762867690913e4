using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Loja : MonoBehaviour
{

	[Header("Configuração da coleção de Pipas")]
	public Transform[] Parent_Pipas;
	public List<ConfiguracaoLoja> LojaItemPipas = new List<ConfiguracaoLoja> ();
	public List<GetClass> _pipasCompradas = new List<GetClass> ();
	/// <summary>
	/// Static, so it is shared by every Loja instance. Update consumes it once and resets it.
	/// </summary>
	public static bool _openItem = false;//se esse item foi liberado ou nao , true = liberado ; false = nao liberado
	public GameObject TelaVideo;
	public bool Retorno = false;
	/// <summary>
	/// Must match one of the PlayerPrefs prefixes "_Pape", "_Linha", "_Rabi", "_Pipa", "_Orna" or
	/// "_Carr", because OpenItem builds the save key from it.
	/// </summary>
	public string TipoItem;//usado na hora de verificar se editou a pipa , o ornamento .. etc para salvar as alterações...
	public int _bIndex;//index da pipa
	public int _BId;//index de um item dentro de uma colecao de pipas , index de uma buraco dentro de uma rabiola, index de um item dentro de uma colecao de carretilha e index de um ronamento ... 
	public Upgrades upgradeAcess;//acesso a função de checar os upgrades 
	public UiManager uiManagerAcess;//UI Manager do sistema
	
	[Header("Configuração da coleção papeis")]
	public Transform[] Parent_Papeis;//pai de onde vai ficar os itens na loja dentro da tela loja
	public List<ConfiguracaoLoja> LojaItem = new List<ConfiguracaoLoja> ();//uma lista de itens de papeis
	public List<GetClass> _papeisCompradas = new List<GetClass> ();//salvar a coleção do papel
	
	[Header("Configuração da coleção Rabiolas")]
	public Transform[] Parent_Rabiolas;
	public List<ConfiguracaoLoja> LojaItemRabiolas = new List<ConfiguracaoLoja> ();
	public List<GetClass> _rabiolasCompradas = new List<GetClass> ();
	
	[Header("Configuração da coleção Carretilhas")]
	public Transform[] Parent_Carretilhas;
	public List<ConfiguracaoLoja> LojaItemCarretilhas = new List<ConfiguracaoLoja> ();
	public List<GetClass> _CarretilhasCompradas = new List<GetClass> ();
	
	[Header("Configuracao dos botoes de baixo")]
	public Transform[] Parent_Outros;
	
	[Header("Configuração de Pipa")]
	public List<BuyPipa> MakePipasNormais;
	private int TypeIDPipas;
	private int indexPipa;
	public Material StoreKiteMaterial;//material da loja com seu skin
	
	[Header("Configuração do ornamento Superior")]
	public Transform[] Parent_Ornamento;
	public List<ConfiguracaoLoja> LojaItemOrnamentos = new List<ConfiguracaoLoja> ();
	public List<GetClass> _OrnamentosCompradas = new List<GetClass> ();
	public int OrnamentoActiveIndex;//se esta ativo ou nao o ornamento na pipa
	public bool OrnamentoActiveBool;
	public GameObject OrnamentoSuperior;
	public int currentOrnamentoSuperior;//index do ornamento atual
	public List<BuyPipa> MakeOrnamentos;
	public int[] OrnamentoIndex;//index do ornamento equipdo
	
	[Header ("Configuracao dos botoes das Linhas")]
	public Transform[] Parent_Linhas;//pai de onde vai ficar os itens na loja dentro da tela loja
	public List<ConfiguracaoLoja> LojaItemLinhas = new List<ConfiguracaoLoja> ();
	public List<GetClass> _linhasCompradas = new List<GetClass> ();
	
	[Header("Outras Configuração")]
	public GameManager managerAcess;
	public Inventario inventoryAcess;
	public GameObject theButton;//botao que vai ser instancia no inventario
	public GameObject theButtonAlternativo;//botao que vai ser instancia no inventario
	public Transform[] ParenteUniversal;//pai > child <=- ordem
	public GameObject[] Mostruario;
	public GameObject PipaLoja;
	public string Acao;
	

	
	[Header("Configuração da cena")]
	public Animator sceneAnimator;
	public Rotation sceneRotation;
	public GameObject SceneHUDInventory;
	public GameObject SceneHUDLoja;
	public GameObject[] RemoveInventory;
	public GameObject localLinhaLoja;
	
	[Header("Configuração da Loja")]
	public string codigoDeBarras;//pegando o codigo de barras do item da loja para poder comprar !
	private string tipoDeCompra;//tipo de compra pode ser dinheiro ou ouro ;
	public GameObject[] HideOrShow;//esscondendo alguns itens na hora de mostrar a tela de confirmaçao
	/// <summary>
	/// Declared but not read in this class.
	/// </summary>
	private List<int> lastIndex = new List<int>();//ultimo index comprado
	public GameObject upgradeScreen;
	
	
	[Header("Configuração de resposta da loja")]
	public GameObject dinheiro_insuficiente;
	public GameObject confirmacao_comprar;
	public Button[] botoesDeCompra;
	public GameObject ButtonRabiola;//eles so ficam ativos na loja na parte de colecoes
	public GameObject ButtonLinha;//eles so ficam ativos na loja na parte de colecoes
	public GameObject ButtonCarretilha;//eles so ficam ativos na loja na parte de colecoes
	public GameObject[] ButtonOrnamento;//eles so ficam ativos na loja na parte de colecoes
	public GameObject TelaDeConexão;

	public Sprite isFreeImage;

	public void isPrint()
	{
		print ("Lol");
	}

	/// <summary>
	/// Builds one ownership array per configured collection and one button per item. The
	/// bought-lists must be empty on entry: their Count drives the second loop and must match the
	/// Loja list it indexes.
	/// </summary>
	public void GetConfiguration()
	{
		for (int f = 0; f < LojaItemPipas.Count; f++) {
			_pipasCompradas.Add (new GetClass ());
		}
		for (int f = 0; f < this._pipasCompradas.Count; f++) {
			_pipasCompradas [f].Colecoes = new int[LojaItemPipas [f].Item.Count];
			for (int u = 0; u < _pipasCompradas [f].Colecoes.Length; u++) {
				// The flag is read before the button is built because MakeStore_* uses it to hide
				// the buy button. A key that is not found reads as 0 (not owned).
				_pipasCompradas [f].Colecoes [u] = PlayerPrefs.GetInt ("_Pipa" + f + u);
				MakeStore_Pipas (f, u);
			}
		}
		
		for (int f = 0; f < LojaItem.Count; f++) {
			_papeisCompradas.Add (new GetClass ());
		}
		for (int i = 0; i < this._papeisCompradas.Count; i++) {
			_papeisCompradas [i].Colecoes = new int[LojaItem [i].Item.Count];
			for (int u = 0; u < _papeisCompradas [i].Colecoes.Length; u++) {
				_papeisCompradas [i].Colecoes [u] = PlayerPrefs.GetInt ("_Pape" + i + u);
				MakeStore_Papeis (i, u);
			}
		}
		for (int i = 0; i < LojaItemLinhas.Count; i++) {
			_linhasCompradas.Add (new GetClass ());
		}
		for (int i = 0; i < this._linhasCompradas.Count; i++) {
			_linhasCompradas [i].Colecoes = new int[LojaItemLinhas [i].Item.Count];
			for (int u = 0; u < _linhasCompradas [i].Colecoes.Length; u++) {
				_linhasCompradas [i].Colecoes [u] = PlayerPrefs.GetInt ("_Linha" + i + u);
				MakeStore_Linhas (i, u);
			}
		}
		
		for (int f = 0; f < LojaItemRabiolas.Count; f++) {
			_rabiolasCompradas.Add (new GetClass ());
		}
		
		for (int i = 0; i < this._rabiolasCompradas.Count; i++) {
			_rabiolasCompradas [i].Colecoes = new int[LojaItemRabiolas [i].Item.Count];
			for (int u = 0; u < _rabiolasCompradas [i].Colecoes.Length; u++) {
				_rabiolasCompradas [i].Colecoes [u] = PlayerPrefs.GetInt ("_Rabi" + i + u);
				MakeStore_Rabiolas (i, u);
			}
		}
		
		for (int f = 0; f < LojaItemCarretilhas.Count; f++) {
			_CarretilhasCompradas.Add (new GetClass ());
		}
		
		for (int i = 0; i < this._CarretilhasCompradas.Count; i++) {
			_CarretilhasCompradas [i].Colecoes = new int[LojaItemCarretilhas [i].Item.Count];
			
			for (int u = 0; u < _CarretilhasCompradas [i].Colecoes.Length; u++) {
				_CarretilhasCompradas [i].Colecoes [u] = PlayerPrefs.GetInt ("_Carr" + i + u);
				MakeStore_Carretilhas (i, u);
			}
		}
		
		// ornamento 
		for (int f = 0; f < LojaItemOrnamentos.Count; f++) {
			_OrnamentosCompradas.Add (new GetClass ());
		}
		
		for (int i = 0; i < this._OrnamentosCompradas.Count; i++) {
			_OrnamentosCompradas [i].Colecoes = new int[LojaItemOrnamentos [i].Item.Count];
			
			for (int u = 0; u < _OrnamentosCompradas [i].Colecoes.Length; u++) {
				_OrnamentosCompradas [i].Colecoes [u] = PlayerPrefs.GetInt ("_Orna" + i + u);
				MakeStore_Ornamentos (i, u);
			}
		}
	}
	
	
	public void MakeStore_Ornamentos (int Collection, int index)
	{
		// Ornaments and tails use the alternative button prefab, while the other categories use
		// theButton.
		GameObject _gameobject = Instantiate (theButtonAlternativo);
		InventoryButton botao = _gameobject.GetComponent<InventoryButton> ();
		
		
		botao.Y_Item_image.sprite = LojaItemOrnamentos [Collection].Item [index].ItemSprite;//sprite que vai ficar no item da lista ou botao
		botao.Y_ButtonEvent.onClick = LojaItemOrnamentos [Collection].Item [index].itemEvent;//pega o evemto em que o item deve chamar
		
				if (_OrnamentosCompradas [Collection].Colecoes [index] == 1 || LojaItemOrnamentos [Collection].Item [index].isDefault) {
						botao.ButtonBuy.SetActive (false);
				}
		
        
                
                
				// A promotion takes precedence over a free offer, because the free branch is an
				// else-if. Both apply only when Inventario.currentScene is "Loja".
				if (LojaItemOrnamentos [Collection].Item [index].Promocional && Inventario.currentScene == "Loja") {
						botao.Desconto.SetActive (true);
						botao.DescontoText.text = "-" + LojaItemOrnamentos [Collection].Item [index].Desconto + "%";
						// Integer maths truncates the discount, e.g. 99 * 15 / 100 = 14, so the
						// price becomes 85. The stored price itself is overwritten, so the
						// discounted value is what the rest of the shop sees.
						int desconto = LojaItemOrnamentos [Collection].Item [index].Preco_Dinheiro * LojaItemOrnamentos [Collection].Item [index].Desconto / 100;
						LojaItemOrnamentos [Collection].Item [index].Preco_Dinheiro = LojaItemOrnamentos [Collection].Item [index].Preco_Dinheiro - (desconto);
						
						int descontoOuro = LojaItemOrnamentos [Collection].Item [index].Preco_Ouro * LojaItemOrnamentos [Collection].Item [index].Desconto / 100;
						LojaItemOrnamentos [Collection].Item [index].Preco_Ouro = LojaItemOrnamentos [Collection].Item [index].Preco_Ouro - (descontoOuro);
				} else if (LojaItemOrnamentos [Collection].Item [index].isFree && Inventario.currentScene == "Loja") {
						botao.Desconto.SetActive (true);
						botao.Desconto.GetComponent<Image> ().sprite = isFreeImage;
						botao.DescontoText.gameObject.SetActive (false);
						// Free items cost 0 in both currencies, and the percentage text is hidden
						// in favour of the free badge sprite.
						LojaItemOrnamentos [Collection].Item [index].Preco_Dinheiro = 0;
						LojaItemOrnamentos [Collection].Item [index].Preco_Ouro = 0;
				}
						// SetParent keeps the world transform by default, so scale and local
						// position are reset afterwards to fit the layout container.
						_gameobject.transform.SetParent (Parent_Ornamento [Collection].GetChild (0).transform);
						_gameobject.transform.localScale = new Vector3 (1, 1, 1);
						_gameobject.transform.GetComponent<RectTransform> ().localPosition = Vector3.zero;
						
	}
	public void MakeStore_Linhas (int Collection, int index)
	{
		GameObject _gameobject = Instantiate (theButton);
		InventoryButton botao = _gameobject.GetComponent<InventoryButton> ();
		
		botao.Y_Item_image.sprite = LojaItemLinhas [Collection].Item [index].ItemSprite;//sprite que vai ficar no item da lista ou botao
		botao.Y_ButtonEvent.onClick = LojaItemLinhas [Collection].Item [index].itemEvent;//pega o evemto em que o item deve chamar
		
				if (_linhasCompradas [Collection].Colecoes [index] == 1 || LojaItemLinhas [Collection].Item [index].isDefault) {
						botao.ButtonBuy.SetActive (false);
				}
				// Unlike the other categories, line discounts are applied whatever the current
				// scene is.
				if (LojaItemLinhas [Collection].Item [index].Promocional) {
						botao.Desconto.SetActive (true);
						botao.DescontoText.text = "-" + LojaItemLinhas [Collection].Item [index].Desconto + "%";
						int desconto = LojaItemLinhas [Collection].Item [index].Preco_Dinheiro * LojaItemLinhas [Collection].Item [index].Desconto / 100;
						LojaItemLinhas [Collection].Item [index].Preco_Dinheiro = LojaItemLinhas [Collection].Item [index].Preco_Dinheiro - (desconto);
						
						int descontoOuro = LojaItemLinhas [Collection].Item [index].Preco_Ouro * LojaItemLinhas [Collection].Item [index].Desconto / 100;
						LojaItemLinhas [Collection].Item [index].Preco_Ouro = LojaItemLinhas [Collection].Item [index].Preco_Ouro - (descontoOuro);
				}
				_gameobject.transform.SetParent (Parent_Linhas [Collection].GetChild (0).transform);
				_gameobject.transform.localScale = new Vector3 (1, 1, 1);
				_gameobject.transform.GetComponent<RectTransform> ().localPosition = Vector3.zero;
	}
	
	
	public void MakeStore_Pipas (int Collection, int index)
	{
		GameObject _gameobject = Instantiate (theButton);
		InventoryButton botao = _gameobject.GetComponent<InventoryButton> ();
		
		botao.Y_Item_image.sprite = LojaItemPipas [Collection].Item [index].ItemSprite;//sprite que vai ficar no item da lista ou botao
		botao.Y_ButtonEvent.onClick = LojaItemPipas [Collection].Item [index].itemEvent;//pega o evemto em que o item deve chamar
		
				if (_pipasCompradas [Collection].Colecoes [index] == 1 || LojaItemPipas [Collection].Item [index].isDefault) {
						botao.ButtonBuy.SetActive (false);
				}
				if (LojaItemPipas [Collection].Item [index].Promocional && Inventario.currentScene == "Loja") {
						botao.Desconto.SetActive (true);
						botao.DescontoText.text = "-" + LojaItemPipas [Collection].Item [index].Desconto + "%";
			int desconto = LojaItemPipas[Collection].Item [index].Preco_Dinheiro * LojaItemPipas [Collection].Item [index].Desconto / 100;
			LojaItemPipas[Collection].Item [index].Preco_Dinheiro =  LojaItemPipas [Collection].Item [index].Preco_Dinheiro - (desconto);
			
			int descontoOuro = LojaItemPipas[Collection].Item [index].Preco_Ouro * LojaItemPipas [Collection].Item [index].Desconto / 100;
			LojaItemPipas[Collection].Item [index].Preco_Ouro =  LojaItemPipas [Collection].Item [index].Preco_Ouro - (descontoOuro);
				}
				_gameobject.transform.SetParent (Parent_Pipas [Collection].GetChild (0).transform);
				_gameobject.transform.localScale = new Vector3 (1, 1, 1);
				_gameobject.transform.GetComponent<RectTransform> ().localPosition = Vector3.zero;
		
	}
	
	
	
	public void MakeStore_Rabiolas (int Collection, int index)
	{
		GameObject _gameobject = Instantiate (theButtonAlternativo);
		InventoryButton botao = _gameobject.GetComponent<InventoryButton> ();
		
		botao.Y_Item_image.sprite = LojaItemRabiolas [Collection].Item [index].ItemSprite;//sprite que vai ficar no item da lista ou botao
		botao.Y_ButtonEvent.onClick = LojaItemRabiolas [Collection].Item [index].itemEvent;//pega o evemto em que o item deve chamar
		
				if (_rabiolasCompradas [Collection].Colecoes [index] == 1 || LojaItemRabiolas [Collection].Item [index].isDefault) {
						botao.ButtonBuy.SetActive (false);
				}
				if (LojaItemRabiolas [Collection].Item [index].Promocional && Inventario.currentScene == "Loja") {
						botao.Desconto.SetActive (true);
						botao.DescontoText.text = "-" + LojaItemRabiolas [Collection].Item [index].Desconto + "%";
						int desconto = LojaItemRabiolas [Collection].Item [index].Preco_Dinheiro * LojaItemRabiolas [Collection].Item [index].Desconto / 100;
						LojaItemRabiolas [Collection].Item [index].Preco_Dinheiro = LojaItemRabiolas [Collection].Item [index].Preco_Dinheiro - (desconto);
						
						int descontoOuro = LojaItemRabiolas [Collection].Item [index].Preco_Ouro * LojaItemRabiolas [Collection].Item [index].Desconto / 100;
						LojaItemRabiolas [Collection].Item [index].Preco_Ouro = LojaItemRabiolas [Collection].Item [index].Preco_Ouro - (descontoOuro);
				}
				_gameobject.transform.SetParent (Parent_Rabiolas [Collection].GetChild (0).transform);
				_gameobject.transform.localScale = new Vector3 (1, 1, 1);
				_gameobject.transform.GetComponent<RectTransform> ().localPosition = Vector3.zero;
	}
	
	public void MakeStore_Carretilhas (int Collection, int index)
	{
		GameObject _gameobject = Instantiate (theButton);
		InventoryButton botao = _gameobject.GetComponent<InventoryButton> ();
		
		botao.Y_Item_image.sprite = LojaItemCarretilhas [Collection].Item [index].ItemSprite;//sprite que vai ficar no item da lista ou botao
		botao.Y_ButtonEvent.onClick = LojaItemCarretilhas [Collection].Item [index].itemEvent;//pega o evemto em que o item deve chamar
		
				if (_CarretilhasCompradas [Collection].Colecoes [index] == 1 || LojaItemCarretilhas [Collection].Item [index].isDefault) {
						botao.ButtonBuy.SetActive (false);
				}
				if (LojaItemCarretilhas [Collection].Item [index].Promocional && Inventario.currentScene == "Loja") {
						botao.Desconto.SetActive (true);
						botao.DescontoText.text = "-" + LojaItemCarretilhas [Collection].Item [index].Desconto + "%";
						int desconto = LojaItemCarretilhas [Collection].Item [index].Preco_Dinheiro * LojaItemCarretilhas [Collection].Item [index].Desconto / 100;
						LojaItemCarretilhas [Collection].Item [index].Preco_Dinheiro = LojaItemCarretilhas [Collection].Item [index].Preco_Dinheiro - (desconto);
						
						int descontoOuro = LojaItemCarretilhas [Collection].Item [index].Preco_Ouro * LojaItemCarretilhas [Collection].Item [index].Desconto / 100;
						LojaItemCarretilhas [Collection].Item [index].Preco_Ouro = LojaItemCarretilhas [Collection].Item [index].Preco_Ouro - (descontoOuro);
				}
				_gameobject.transform.SetParent (Parent_Carretilhas [Collection].GetChild (0).transform);
				_gameobject.transform.localScale = new Vector3 (1, 1, 1);
				_gameobject.transform.GetComponent<RectTransform> ().localPosition = Vector3.zero;
	}
	
	public void MakeStore_Papeis (int Collection, int index)
	{
		GameObject _gameobject = Instantiate (theButton);
		InventoryButton botao = _gameobject.GetComponent<InventoryButton> ();
		
				if (_papeisCompradas [Collection].Colecoes [index] == 1 || LojaItem [Collection].Item [index].isDefault) {
						botao.ButtonBuy.SetActive (false);
               }
		botao.Y_Item_image.sprite = LojaItem [Collection].Item [index].ItemSprite;//sprite que vai ficar no item da lista ou botao
		botao.Y_ButtonEvent.onClick = LojaItem [Collection].Item [index].itemEvent;//pega o evemto em que o item deve chamar
		if (LojaItem [Collection].Item [index].Promocional && Inventario.currentScene == "Loja") {
						botao.Desconto.SetActive (true);
						botao.DescontoText.text = "-" + LojaItem [Collection].Item [index].Desconto + "%";
						int desconto = LojaItem [Collection].Item [index].Preco_Dinheiro * LojaItem [Collection].Item [index].Desconto / 100;
						LojaItem [Collection].Item [index].Preco_Dinheiro = LojaItem [Collection].Item [index].Preco_Dinheiro - (desconto);
						
						int descontoOuro = LojaItem [Collection].Item [index].Preco_Ouro * LojaItem [Collection].Item [index].Desconto / 100;
						LojaItem [Collection].Item [index].Preco_Ouro = LojaItem [Collection].Item [index].Preco_Ouro - (descontoOuro);
				} else if (LojaItem [Collection].Item [index].isFree && Inventario.currentScene == "Loja") {
						botao.Desconto.SetActive (true);
						// Free papers take their badge from the item's own ImagemAlternativa,
						// whereas ornaments use the shared isFreeImage.
						botao.Desconto.GetComponent<Image> ().sprite = LojaItem [Collection].Item [index].ImagemAlternativa;
						botao.DescontoText.gameObject.SetActive (false);
						LojaItem [Collection].Item [index].Preco_Dinheiro = 0;
						LojaItem [Collection].Item [index].Preco_Ouro = 0;
				}
				_gameobject.transform.SetParent (Parent_Papeis [Collection].GetChild (0).transform);
				_gameobject.transform.localScale = new Vector3 (1, 1, 1);
				_gameobject.transform.GetComponent<RectTransform> ().localPosition = Vector3.zero;
	}
	
	public void GetPlayerPrefs ()
	{//aqui eu recupero as preferencias 
		OrnamentoActiveIndex = PlayerPrefs.GetInt ("OrnamentoActiveIndex");//ornamento index
                
		// The array is sized from MakeOrnamentos, so keys "OrnamentoIndex0".."OrnamentoIndex(n-1)"
		// are read. Missing keys give 0.
		OrnamentoIndex = new int[MakeOrnamentos.Count];
		for (int i = 0; i < OrnamentoIndex.Length; i++) {
			OrnamentoIndex [i] = PlayerPrefs.GetInt ("OrnamentoIndex" + i);
		}
	}
	/// <summary>
	/// Saved ornament state is loaded before the shop is built. Store buttons are not built in the
	/// "Build" scene.
	/// </summary>
	void Awake ()
	{
        GetPlayerPrefs();
		if (Application.loadedLevelName != "Build") {
						GetConfiguration ();
				}
	}
	/// <summary>
	/// After the loop only the requested collection stays active. index must be within
	/// Parent_Rabiolas, or an exception is thrown. An empty array activates nothing.
	/// </summary>
	public void ReturnRabiolaCollection (int index)
	{//aqui estou ativando a colecao de rabiola que eu to querendo e desativando as outras colecoes da rabiola
		for (int i = 0; i < Parent_Rabiolas.Length; i++) {
			if (Parent_Rabiolas [i].gameObject.activeSelf) {
				Parent_Rabiolas [i].gameObject.SetActive (false);
			}
			Parent_Rabiolas [index].gameObject.SetActive (true);
		}
	}
	
	public void ReturnCarretilhaCollection (int index)
	{//aqui estou ativando a colecao de carretilha que eu to querendo e desativando as outras colecoes de carretilha
		for (int i = 0; i < Parent_Carretilhas.Length; i++) {
			if (Parent_Carretilhas [i].gameObject.activeSelf) {
				Parent_Carretilhas [i].gameObject.SetActive (false);
			}
            
			Parent_Carretilhas [index].gameObject.SetActive (true);
		}
	}

    public void ReturnOrnamentoCollection(int index)
    {//aqui estou ativando a colecao de ornamentos que eu to querendo e desativando as outras colecoes de ornamentos
        for (int i = 0; i < Parent_Ornamento.Length; i++)
        {
            if (Parent_Ornamento[i].gameObject.activeSelf)
            {
                Parent_Ornamento[i].gameObject.SetActive(false);
            }

            Parent_Ornamento[index].gameObject.SetActive(true);
        }
    }

    public void ReturnPipaCollection(int index)
    {//aqui estou ativando a colecao de pipas que eu to querendo e desativando as outras colecoes de pipas
        for (int i = 0; i < Parent_Pipas.Length; i++)
        {
            if (Parent_Pipas[i].gameObject.activeSelf)
            {
                Parent_Pipas[i].gameObject.SetActive(false);
            }

            Parent_Pipas[index].gameObject.SetActive(true);
        }
    }
	
	public void ReturnPapelCollection (int index)
	{//aqui estou ativando a colecao de papel que eu to querendo e desativando as outras colecoes de papel
		for (int i = 0; i < Parent_Papeis.Length; i++) {
			if (Parent_Papeis [i].gameObject.activeSelf) {
				Parent_Papeis [i].gameObject.SetActive (false);
			}
            
			Parent_Papeis [index].gameObject.SetActive (true);
		}
	}
	
	/// <summary>
	/// In the "Loja" level some tabs also open a fixed companion panel and showcase. Parent_Outros
	/// needs at least 27 entries for index 9 (which opens entry 26).
	/// </summary>
	public void ReturnOtherCollection (int index)
	{//aqui estou ativando a colecao de outros que eu to querendo e desativando as outras colecoes
		for (int i = 0; i < Parent_Outros.Length; i++) {
			if (Parent_Outros [i].gameObject.activeSelf) {
				Parent_Outros [i].gameObject.SetActive (false);
			}
            
			Parent_Outros [index].gameObject.SetActive (true);
		}
		
		if(Application.loadedLevelName == "Loja")
		{
			if (index == 0) {
				Parent_Outros [14].gameObject.SetActive (true);
				ReturnMostruario(0);
			}
			
			if (index == 3) {
				Parent_Outros [15].gameObject.SetActive (true);
				ReturnMostruario(0);
			}	
			if (index == 7) {
                Parent_Outros [18].gameObject.SetActive (true);
				ReturnMostruario(2);
			}	
			if (index == 9) {
				Parent_Outros [26].gameObject.SetActive (true);
			}	
			if (index == 24) {
				Parent_Outros [23].gameObject.SetActive (true);
					ReturnMostruario(3);
			}
	}
	}
	
	/// <summary>
	/// Works only when Inventario.currentScene is "Loja". Mostruario must contain index, and
	/// afterwards only that entry is active.
	/// </summary>
	private void ReturnMostruario(int index)
	{
		if(Inventario.currentScene == "Loja"){
		for (int i = 0; i < Mostruario.Length; i++) {
			if (Mostruario [i].activeSelf) {
				Mostruario [i].SetActive (false);
			}
			
			Mostruario [index].SetActive (true);
		}
		}
	}
	
	/// <summary>
	/// A saved index of 1 turns the ornament on. Any other value leaves OrnamentoSuperior and
	/// OrnamentoActiveBool as they are.
	/// </summary>
	void TheStart()
	{
		if (OrnamentoActiveIndex == 1) {//se tiver 1 nesse index , ativa o ornamento , senao desativa 
			OrnamentoSuperior.SetActive (true);
			OrnamentoActiveBool=true;
		}
		
		
		MakeOrnamentoStore (0);
	}
	
	void Start ()
	{
        // This checks the loaded Unity level, while the blocks below check
        // Inventario.currentScene. The two are separate values.
        if(Application.loadedLevelName != "Loja")
        {
            TheStart();
        }
        
		if (Inventario.currentScene == "Loja") {
			
			localLinhaLoja.SetActive(false);
			// Fixed pose for the kite shown in the shop scene.
			PipaLoja.transform.position = new Vector3(-5.28f, 2.5f, 18.54f);
			PipaLoja.transform.eulerAngles = new Vector3(30, 0, 356);
			PipaLoja.transform.localScale = new Vector3(1.2f, 1.2f,1.2f);
			sceneAnimator.enabled = false;
			sceneRotation.enabled = true;
			SceneHUDInventory.SetActive(false);
			SceneHUDLoja.SetActive(true);
			ButtonRabiola.SetActive(false);
			inventoryAcess.lineRenderer.enabled = false;
			ButtonLinha.SetActive(false);
			ButtonCarretilha.SetActive(false);
		}
		if( Inventario.currentScene == "Inventario")
		{

			for (int i = 0; i < RemoveInventory.Length; i++) {
				RemoveInventory[i].SetActive(false);
			}
			
			SceneHUDLoja.SetActive(false);
			
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// _openItem is static, so any script can set it, for example after a video ends. The
		// unlock then runs on the next frame, and the flag is cleared so it happens once.
		if (_openItem) {
			OpenItem ();
			_openItem = false;
		}
		
				// U erases every PlayerPrefs key, including all ownership flags and ornament
				// state.
				if (Input.GetKeyDown (KeyCode.U)) {
						PlayerPrefs.DeleteAll ();
				}
				if (Input.GetKeyDown (KeyCode.I)) {
						OpenItem ();   
				}
	}
	
	public void OpenItem ()
	{//caso tenha assistido um video , aqui libera o item
		print ("foi");
		// The key is built the same way GetConfiguration reads it (prefix + collection index +
		// item index, e.g. "_Rabi" + 1 + 4 gives "_Rabi14"). TipoItem must therefore be one of the
		// exact prefixes used there, or the unlock is saved under a key that is never read back.
		PlayerPrefs.SetInt (TipoItem + _bIndex + _BId, 1);
		if (TipoItem == "_Pape") {
			// Ownership checks elsewhere compare against exactly 1, so the item is set to 1, even
			// when OpenItem runs again for the same item.
			_papeisCompradas [_bIndex].Colecoes [_BId] = 1;
			Parent_Papeis [_bIndex].GetChild (0).GetChild (_BId).FindChild ("Image").gameObject.SetActive (false);
		} else if (TipoItem == "_Linha") {
			_linhasCompradas [_bIndex].Colecoes [_BId] = 1;
			// The item's button is child _BId + 1 here, so these containers must hold one extra
			// child before the generated buttons, or the wrong button loses its lock image.
			Parent_Linhas [_bIndex].GetChild (0).GetChild (_BId + 1).FindChild ("Image").gameObject.SetActive (false);
		} else if (TipoItem == "_Rabi") {
			_rabiolasCompradas [_bIndex].Colecoes [_BId] = 1;
			if (_bIndex == 0) {
				Parent_Rabiolas [_bIndex].GetChild (0).GetChild (_BId + 1).FindChild ("Image").gameObject.SetActive (false);
			} else {
				Parent_Rabiolas [_bIndex].GetChild (0).GetChild (_BId).FindChild ("Image").gameObject.SetActive (false);
			}
		} else if (TipoItem == "_Pipa") {
			_pipasCompradas [_bIndex].Colecoes [_BId] = 1;
			Parent_Pipas [_bIndex].GetChild (0).GetChild (_BId).FindChild ("Image").gameObject.SetActive (false);
		} else if (TipoItem == "_Orna") {
			_OrnamentosCompradas [_bIndex].Colecoes [_BId] = 1;
			if (_bIndex == 0) {
				// Collection 0 of ornaments has two children ahead of the generated buttons, so
				// the offset is 2. Other ornament collections use no offset.
				Parent_Ornamento [_bIndex].GetChild (0).GetChild (_BId + 2).FindChild ("Image").gameObject.SetActive (false);
			} else {
				Parent_Ornamento [_bIndex].GetChild (0).GetChild (_BId).FindChild ("Image").gameObject.SetActive (false);
			}
		} else if (TipoItem == "_Carr") {
			_CarretilhasCompradas [_bIndex].Colecoes [_BId] = 1;
			Parent_Carretilhas [_bIndex].GetChild (0).GetChild (_BId + 1).FindChild ("Image").gameObject.SetActive (false);
		}
	}
	private void MakeOrnamentoStore (int storeOrInventory)
	{//iniciar os ornamentos que fica ao lado da pipa


		// Only value 0 builds anything. The buttons go under ParenteUniversal[0].
		if (storeOrInventory == 0) {
			for (int i = 0; i < MakeOrnamentos.Count; i++) {

				GameObject _gameobject = Instantiate (theButton);
				InventoryButton botao = _gameobject.GetComponent<InventoryButton> ();
				botao.Y_Item_image.sprite = MakeOrnamentos [i].Background; //estou pegando o sprite do itemda pipa e 
				botao.Y_Colecao.sprite = MakeOrnamentos [i].ColecaoItem; //colocando no botao
				botao.Y_Raridade.sprite = MakeOrnamentos [i].Raridade; //estou pegando o sprite do itemda pipa e 
				botao.Y_ButtonEvent.onClick = (MakeOrnamentos [i].b_event);
				_gameobject.transform.SetParent (ParenteUniversal [0]);
				_gameobject.transform.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
				_gameobject.transform.localScale = new Vector3 (1, 1, 1);
				_gameobject.transform.localRotation = Quaternion.identity;
			}
		}
	}
	/// <summary>
	/// Each call flips the current state. The new value is stored in OrnamentoActiveIndex but is
	/// only persisted when SaveInfo runs.
	/// </summary>
	public void ActiveOrnamento (bool isActive)
	{//serve para ativar ou desativar o ornamento
		OrnamentoActiveBool = !OrnamentoActiveBool;
		OrnamentoSuperior.SetActive (OrnamentoActiveBool);
		if (OrnamentoActiveBool) {
			OrnamentoActiveIndex = 1;
		} else {
			OrnamentoActiveIndex = 0;
		}
       
	}
	

	/// <summary>
	/// internetReachability only reports whether the device has a network route, not whether a
	/// particular server can be reached.
	/// </summary>
	public static bool HasConnection(){
		if(Application.internetReachability!=NetworkReachability.NotReachable){
			print("um");
			return true;
		}
		else
		{
			print("dois");
			return false;
		}
	}
	
	public void SaveInfo ()
	{//save no game para o ornamento
		PlayerPrefs.SetInt ("OrnamentoActiveIndex", OrnamentoActiveIndex);
	}
	public void BuyItem (string Id)
	{
		
		//codigo de barras de itens é da seguinte organização ! ex 20050
		//'20' foi o item que cliquei na colecao
		//'0' index da colecao
		//'5' tipo de colecao: '0' colecao de papel ~ '1' colecao de linha ~ '2' colecao de Rabiola ~ '3' colecao de pipa ~ '4' colecao de Ornamento ~ '5' colecao de carretilha
		//'0' cor da rabiola 

		string colid = Id.Substring (0, 2);//colecao item index
		// Id must have at least five characters, and positions 0-1, 2 and 4 must be digits, or
		// Substring/int.Parse throw. Worked example "20050": item 20, collection 0, type '5'
		// (carretilha), colour 0.
		string colcolecao = Id [2].ToString ();//colecao index
		string tipoDeColecao = Id [3].ToString ();//tipo de colecao
		string r_cor = Id [4].ToString ();//a cor da rabiola

		// Only the first button is checked, so botoesDeCompra must hold at least one element. If
		// it is disabled, all of them are re-enabled.
		if (!botoesDeCompra [0].interactable) {
			for (int i = 0; i < botoesDeCompra.Length; i++) {
				botoesDeCompra [i].interactable = true;
			}
		}
		// Kept so that BuyItemFinal can run the same code again after the payment type is chosen.
		codigoDeBarras = Id;
		if (tipoDeColecao == "0") {
			inventoryAcess.colecaoId = int.Parse (colid);
			inventoryAcess.colecaoIndex = int.Parse (colcolecao);
			// Owned (flag 1) or default items are equipped straight away. Any other item only
			// records TipoItem/_bIndex/_BId for OpenItem and opens the video screen.
			if(_papeisCompradas [inventoryAcess.colecaoIndex].Colecoes
			                     	[inventoryAcess.colecaoId] == 1 || LojaItem [
			                   inventoryAcess.colecaoIndex].Item [inventoryAcess.colecaoId].isDefault)//se ja pego , mostra esse item
			{
				inventoryAcess.MakeKite ("Texture");
				StoreKiteMaterial.mainTexture = inventoryAcess.ColecoesPapeis [inventoryAcess.colecaoIndex].Colecoes [inventoryAcess.colecaoId];
				uiManagerAcess.nomeItem.text = uiManagerAcess.idiomaManager [0].Idioma [uiManagerAcess.IdiomaID] + " " + 
					LojaItem [inventoryAcess.colecaoIndex].Item [inventoryAcess.colecaoId].ItemName [uiManagerAcess.IdiomaID];
			} else {
				// With no network path, nothing is recorded, and only the connection screen opens.
				if(HasConnection()){
				TipoItem = "_Pape";
				_bIndex = int.Parse (colcolecao);
				_BId = int.Parse (colid);
				TelaVideo.SetActive (true);
				}
				else {
					TelaDeConexão.SetActive(true);
				}
			}
		} else if (tipoDeColecao == "1") {
			// Only the item index is taken from the Id here. The collection index comes from
			// whatever inventoryAcess already holds.
			inventoryAcess.colecaoLinhaId = int.Parse (colid);
			
			if (_linhasCompradas [inventoryAcess.colecaoLinhaIndex].Colecoes
			    [inventoryAcess.colecaoLinhaId] == 1 || LojaItemLinhas [inventoryAcess.colecaoLinhaIndex].Item [inventoryAcess.colecaoLinhaId].isDefault) {
				
				inventoryAcess.main_Material_Linha.SetTexture ("_MainTex", inventoryAcess.ColecoesLinha [0].Colecoes [int.Parse (colid)]);
				inventoryAcess.MakeKite ("Linha");

			} else {
				if(HasConnection()){
				TipoItem = "_Linha";
				_bIndex = int.Parse (colcolecao);
				_BId = int.Parse (colid);
				TelaVideo.SetActive (true);
				}
				else {
					TelaDeConexão.SetActive(true);
				}
			}
		} else if (tipoDeColecao == "2") {
			inventoryAcess.colecaoRabiolaId = int.Parse (colid);
			inventoryAcess.colecaoRabiolaIndex = int.Parse (colcolecao);
			// The fifth digit of the Id is passed through as the tail colour choice.
			inventoryAcess.IsChangeColor = int.Parse (r_cor);
			if (_rabiolasCompradas [inventoryAcess.colecaoRabiolaIndex].Colecoes
			    [inventoryAcess.colecaoRabiolaId] == 1|| LojaItemRabiolas[inventoryAcess.colecaoRabiolaIndex].Item[inventoryAcess.colecaoRabiolaId].isDefault) {
				inventoryAcess.MakeKite ("Rabiola");
			} else {
				if(HasConnection()){
				TipoItem = "_Rabi";
				_bIndex = int.Parse (colcolecao);
				_BId = int.Parse (colid);
				TelaVideo.SetActive (true);
				}
				else {
					TelaDeConexão.SetActive(true);
				}
			}
			
		} else if (tipoDeColecao == "3") {
			inventoryAcess.colecaoPipaId = int.Parse (colid);
			inventoryAcess.colecaoPipaIndex = int.Parse (colcolecao);
			if (_pipasCompradas [inventoryAcess.colecaoPipaIndex].Colecoes
			    [inventoryAcess.colecaoPipaId] == 1 || LojaItemPipas [inventoryAcess.colecaoPipaIndex].Item [inventoryAcess.colecaoPipaId].isDefault) {
				inventoryAcess.MakeKite ("Pipa");
			} else {
				if(HasConnection()){
				TipoItem = "_Pipa";
				_bIndex = int.Parse (colcolecao);
				_BId = int.Parse (colid);
				TelaVideo.SetActive (true);
				}
				else {
					TelaDeConexão.SetActive(true);
				}
			}
		} else if (tipoDeColecao == "4") {
			inventoryAcess.colecaoOrnamentoId = int.Parse (colid);
			inventoryAcess.colecaoornamentoIndex = int.Parse (colcolecao);
			if (_OrnamentosCompradas [inventoryAcess.colecaoornamentoIndex].Colecoes
			    [inventoryAcess.colecaoOrnamentoId] == 1 || LojaItemOrnamentos [inventoryAcess.colecaoornamentoIndex].Item [inventoryAcess.colecaoOrnamentoId].isDefault) {
				inventoryAcess.MakeKite ("OrnamentoSuperior");
			} else {
				if(HasConnection()){
				TipoItem = "_Orna";
				_bIndex = int.Parse (colcolecao);
				_BId = int.Parse (colid);
				TelaVideo.SetActive (true);
				}
				else {
					TelaDeConexão.SetActive(true);
				}
			}
		} else if (tipoDeColecao == "5") {
			inventoryAcess.colecaoCarretilhaId = int.Parse (colid);
			inventoryAcess.colecaoCarretilhaIndex = int.Parse (colcolecao);
			if (_CarretilhasCompradas [inventoryAcess.colecaoCarretilhaIndex].Colecoes
			    [inventoryAcess.colecaoCarretilhaId] == 1 || LojaItemCarretilhas [inventoryAcess.colecaoCarretilhaIndex].Item [inventoryAcess.colecaoCarretilhaId].isDefault) {
				inventoryAcess.MakeKite ("Carretilha");
			} else {
				if(HasConnection()){
				TipoItem = "_Carr";
				_bIndex = int.Parse (colcolecao);
				_BId = int.Parse (colid);
				TelaVideo.SetActive (true);
				}
				else {
					TelaDeConexão.SetActive(true);
				}
			}
		}
		
		// Runs after every branch, including when nothing was equipped or unlocked.
		upgradeAcess.CheckUpgrades ("Default");//chamando upgrade
		
	}

	/// <summary>
	/// "0" selects money and "1" selects gold. Any other value leaves Acao unchanged. BuyItem then
	/// runs again with the last scanned code.
	/// </summary>
	public void BuyItemFinal (string tipo)
	{
		
				if (tipo == "0") {//dinheiro
						Acao = "Dinheiro";            
				}
				if (tipo == "1") {//ouro
						Acao = "Ouro";
				}
		
		BuyItem (codigoDeBarras);
       
	}
}
