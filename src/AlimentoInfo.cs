/// <summary>
/// Catálogo dos alimentos. np: 0 in natura, 1 processado, 2 ultraprocessado.
/// </summary>
public class AlimentoInfo
{
    public string nome;
    public int np;

    /// <summary>
    /// The index is the item number given to valueOf: 0 to 5 have np 0, 6 to 9 have np 1, and 10 to
    /// 14 have np 2, fifteen entries in all.
    /// </summary>
    static AlimentoInfo[] alimentos = new AlimentoInfo[] {
        new AlimentoInfo("Maçã", 0),
        new AlimentoInfo("Banana", 0),
        new AlimentoInfo("Arroz", 0),
        new AlimentoInfo("Feijão", 0),
        new AlimentoInfo("Ovo", 0),
        new AlimentoInfo("Leite", 0),
        new AlimentoInfo("Pão", 1),
        new AlimentoInfo("Queijo", 1),
        new AlimentoInfo("Sardinha em lata", 1),
        new AlimentoInfo("Goiabada", 1),
        new AlimentoInfo("Refrigerante", 2),
        new AlimentoInfo("Salgadinho", 2),
        new AlimentoInfo("Biscoito recheado", 2),
        new AlimentoInfo("Salsicha", 2),
        new AlimentoInfo("Macarrão instantâneo", 2)
    };

    /// <summary>
    /// The constructor is private, so this fixed table is the only source of instances.
    /// </summary>
    AlimentoInfo(string nome, int np)
    {
        this.nome = nome;
        this.np = np;
    }

    /// <summary>
    /// Returns the shared table entry, not a copy. An item below 0 or above 14 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public static AlimentoInfo valueOf(int item)
    {
        return alimentos[item];
    }
}
