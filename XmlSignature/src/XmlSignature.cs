/*
 * Reads an XML grammar signature, validates it against an XSD schema, and prints C# source for a
 * static class of grammar symbols to standard output. Main runs Process and then Generate in that
 * order. Process loads the document into the shared static fields d and nm and fills the keyword,
 * terminal and nonterminal node lists. Generate and the helper properties and methods read those
 * fields to build a CodeDom tree, in which each keyword, declared token and nonterminal becomes a
 * public static field, and a generated T_keyword method creates further keyword terminals on
 * demand. Progress and validation messages go to standard error, so standard output carries only
 * the generated source.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Schema;
using System.CodeDom;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.IO;
using System.Collections;

namespace XmlSignature 
{

  class XmlSignature 
  {

// ==============================================================
// XML DOM

    static XmlDocument d;

    /// <summary>
    /// Binds the document element's own prefix to the signature namespace; every XPath query here
    /// builds its names with that prefix, so Process must set it before any query runs.
    /// </summary>
    static XmlNamespaceManager nm;

    static XmlNodeList keywords, terminals, nonterminals;
    
    /// <summary>
    /// Builds a symbol identity by walking up the parent chain to the roottoken element and joining
    /// each level's identity attribute with underscores, outermost first; roottoken &gt; token
    /// identity="a" &gt; token identity="b" yields "_a_b". Each element between the node and
    /// roottoken needs an identity attribute.
    /// </summary>
    static string identity(XmlNode n) 
    {
      return n.LocalName == "roottoken" ? "" : string.Format("{0}_{1}", identity(n.ParentNode), n.Attributes["identity"].Value);
    }


    /// <summary>
    /// Field name is "T" plus the name attribute when present (name="Plus" gives "TPlus"),
    /// otherwise "T_" plus the node's own identity attribute, not its full path (identity="x" gives
    /// "T_x").
    /// </summary>
    static string name(XmlNode n)
    {
      return n.Attributes["name"] != null ? "T" + n.Attributes["name"].Value : string.Format("T_{0}", n.Attributes["identity"].Value);
    }


    /// <summary>
    /// Builds a terminal field's initializer. A bind attribute holds an XPath evaluated over the
    /// whole document that must match exactly one token, and the field then refers to that token's
    /// generated field by name; the null target leaves the reference unqualified, so it resolves
    /// inside the generated class. Otherwise a new Terminal is created from the identity path, plus
    /// the value attribute when one exists.
    /// </summary>
    static CodeExpression expression(XmlNode n) 
    {
      if (n.Attributes["bind"] != null) 
      {
        XmlNodeList bindings = d.SelectNodes(n.Attributes["bind"].Value, nm);
        if (bindings.Count != 1)
          throw new Exception(string.Format("Binding \"{0}\" not unique (or absent)!", n.Attributes["bind"].Value));
        return new CodeFieldReferenceExpression(null,name(bindings[0]));
      } 
      else if (n.Attributes["value"] != null)
        return new CodeObjectCreateExpression(typeof(GALDALIA.Core.Grammars.Symbols.Terminal), new CodePrimitiveExpression(identity(n)), new CodePrimitiveExpression(n.Attributes["value"].Value));
      else
        return new CodeObjectCreateExpression(typeof(GALDALIA.Core.Grammars.Symbols.Terminal), new CodePrimitiveExpression(identity(n)));
    }


    static string keyword 
    {

     get
     {
      // Finds the single token whose identity is "keyword"; its identity path prefixes every
      // keyword terminal's identity, and zero or several matches stop generation with an
      // exception.
      XmlNodeList n = d.SelectNodes(string.Format("//{0}:token[attribute::identity='keyword']", d.DocumentElement.Prefix), nm);
      if(n.Count != 1)
        throw new Exception("Token 'keyword' not unique (or absent)!");
      return identity(n[0]);
     }  

    } 


    /// <summary>
    /// The generated namespace and class name come from the namespace and class attributes on the
    /// document element.
    /// </summary>
    static string ns 
    {
      get { return d.DocumentElement.SelectSingleNode("attribute::namespace", nm).Value; }
    }


    /// <summary>
    /// Shares its name with the CodeNamespace local in Generate, which is why Generate reads it as
    /// XmlSignature.cn.
    /// </summary>
    static string cn 
    {
      get { return d.DocumentElement.SelectSingleNode("attribute::class", nm).Value; }
    }

// ==============================================================
// ==============================================================
// CLIENTISH

  static void Main(string[] argv)
  {

    Console.Error.WriteLine(
@"XmlSignature v0.2
Copyright (c) 2002 Example Lab
");

    // Both the input document and the schema file must exist; otherwise only the syntax message is
    // printed and nothing is generated.
    if (argv.Length != 2 || !File.Exists(argv[0]) || !File.Exists(argv[1]))
    {
      Console.Error.WriteLine("ERROR: Invalid arguments!\n\nSYNTAX: XmlSignature <input(XML)> <schema(XSD)> <output-directory>");
    }
    else 
    {
      Console.Error.WriteLine("{0}:\n", argv[0]);
      // Process must run first: it sets d, nm and the three node lists that the count report and
      // Generate read.
      Process(argv[0], argv[1]);
      Console.Error.WriteLine("Analisys complete!\n{0} keywords;\n{1} terminals;\n{2} nonterminals;", keywords.Count, terminals.Count, nonterminals.Count);       
      Generate();
      Console.Error.WriteLine("Done!");
    }

  }

// ==============================================================
// PROCESSES

  static void handler(object o, ValidationEventArgs a)
  {
    // Reports validation problems by severity instead of throwing, so loading carries on through
    // schema errors and warnings.
    Console.Error.WriteLine("{0}: {1}", a.Severity.ToString(), a.Message);
  }

  static void Process(string f, string xsd) 
  {

    d = new XmlDocument();
    XmlValidatingReader r = new XmlValidatingReader(new XmlTextReader(new StreamReader(f)));
    // A resolver that holds nothing keeps external DTDs or entities from being fetched while
    // loading; a null one would also make the reader ignore the schema added below.
    r.XmlResolver = new System.Xml.Resolvers.XmlPreloadedResolver(System.Xml.Resolvers.XmlKnownDtds.None);

    Console.Error.WriteLine("Loading schema...");
    StreamReader sr = new StreamReader(xsd);
    // Errors in the schema itself also reach this handler.
    r.Schemas.Add(XmlSchema.Read(sr, new ValidationEventHandler(handler)));
    sr.Close();
    
    r.ValidationEventHandler += new ValidationEventHandler(handler);
    r.ValidationType = ValidationType.Schema;

    Console.Error.WriteLine("Loading document...");
    d.Load(r);
    r.Close();

    nm = new XmlNamespaceManager(d.NameTable);
    // Taking the prefix from the loaded root lets the queries below work with whatever prefix the
    // input chose, as long as it is bound to this namespace URI.
    nm.AddNamespace(d.DocumentElement.Prefix, "http://signature.example/Signature.xsd");
    
    Console.Error.WriteLine("Running XPath queries...");
    
    // Keywords and nonterminals are selected as text nodes, so their Value is the element text;
    // terminals are token elements at any depth marked declaration='true'.
    keywords = d.SelectNodes(string.Format(@"/{0}:root/{0}:keywords/{0}:keyword/text()", d.DocumentElement.Prefix), nm);
    terminals = d.SelectNodes(string.Format(@"//{0}:token[attribute::declaration='true']", d.DocumentElement.Prefix), nm);
    nonterminals = d.SelectNodes(string.Format(@"/{0}:root/{0}:nonterminals/{0}:nonterminal/text()", d.DocumentElement.Prefix), nm);

  }

// ==============================================================
// GENERATORS

  static void Generate() 
  {

    Console.Error.WriteLine("Building source tree...");

    CodeCompileUnit cu = new CodeCompileUnit();
    CodeNamespace cn = new CodeNamespace(ns);
    cu.Namespaces.Add(cn);

    CodeTypeDeclaration cs = new CodeTypeDeclaration(XmlSignature.cn);
    cn.Types.Add(cs);

    // Public string array listing every keyword text in document order.
    CodeMemberField cmf = new CodeMemberField(typeof(string[]),"keywords");
    CodeExpression[] kk = new CodeExpression[keywords.Count];
    for (int i=0; i<keywords.Count; i++)
      kk[i] = new CodePrimitiveExpression(keywords[i].Value);
    cmf.Attributes = MemberAttributes.Static|MemberAttributes.Public;
    cmf.InitExpression = new CodeArrayCreateExpression(typeof(string), kk);
    cs.Members.Add(cmf);
     
    cs.Attributes = MemberAttributes.Static|MemberAttributes.Public;
    
    foreach(XmlNode kw in keywords) 
    {
      // Field suffix is the keyword text lowercased, with a leading underscore added when absent.
      // If the keyword token's path is "_keyword", "If" yields field T_keyword_if holding
      // Terminal("_keyword_if", "If"), while "_x" keeps its single underscore.
      string kk0 = kw.Value.ToLower();
      if(kk0[0] != '_') kk0 = '_' + kk0;
      cmf = new CodeMemberField(typeof(GALDALIA.Core.Grammars.Symbols.Terminal), "T_keyword" + kk0);
      cmf.InitExpression = new CodeObjectCreateExpression(typeof(GALDALIA.Core.Grammars.Symbols.Terminal), new CodePrimitiveExpression(keyword + kk0), new CodePrimitiveExpression(kw.Value));
      cmf.Attributes = MemberAttributes.Static|MemberAttributes.Public;
      cs.Members.Add(cmf);
    }

    foreach(XmlNode n in terminals) 
    {
      // One field per declared token, emitted in document order, named by name() and initialized
      // by expression().
      cmf = new CodeMemberField(typeof(GALDALIA.Core.Grammars.Symbols.Terminal), name(n));
      cmf.Attributes = MemberAttributes.Static|MemberAttributes.Public;
      cmf.InitExpression = expression(n);
      cs.Members.Add(cmf);
    }

    // Private cache for the generated T_keyword method, keyed by the requested name.
    cmf = new CodeMemberField(typeof(Hashtable),"hKeywords");
    cmf.Attributes = MemberAttributes.Static|MemberAttributes.Private;
    cmf.InitExpression = new CodeObjectCreateExpression(typeof(Hashtable));
    cs.Members.Add(cmf);
    
    CodeMemberMethod k = new CodeMemberMethod();
    k.Name = "T_keyword";
    k.Attributes = MemberAttributes.Static|MemberAttributes.Public;
    k.ReturnType = new CodeTypeReference(typeof(GALDALIA.Core.Grammars.Symbols.Terminal));
    k.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string),"name"));

    CodeIndexerExpression ki = new CodeIndexerExpression(new CodeVariableReferenceExpression("hKeywords"), new CodeVariableReferenceExpression("name"));
    // Generated body: when the name is not yet cached, it stores a new Terminal whose identity is
    // the keyword path, an underscore and the name as given, without the lowercasing used for the
    // fields, so T_keyword("While") gives "_keyword_While". It then returns the cached entry cast
    // to Terminal, so repeated calls with one name yield the same instance.
    CodeConditionStatement kc = new CodeConditionStatement(
      new CodeBinaryOperatorExpression(
        new CodeMethodInvokeExpression(
          new CodeVariableReferenceExpression("hKeywords"),
          "Contains",
          new CodeVariableReferenceExpression("name")
        ),
        CodeBinaryOperatorType.IdentityEquality,
        new CodePrimitiveExpression(false)
      ),
      new CodeStatement [] {
        new CodeAssignStatement(
	  ki,
	  new CodeObjectCreateExpression(
	    typeof(GALDALIA.Core.Grammars.Symbols.Terminal),
	    new CodeBinaryOperatorExpression(
	      new CodePrimitiveExpression(keyword+"_"),
	      CodeBinaryOperatorType.Add,
	      new CodeVariableReferenceExpression("name")
	    )
	  )
	)
      }
    );
    k.Statements.Add(kc);
    k.Statements.Add(new CodeMethodReturnStatement(new CodeCastExpression(typeof(GALDALIA.Core.Grammars.Symbols.Terminal), ki)));
    cs.Members.Add(k);
    
    foreach(XmlNode n in nonterminals) 
    {
      // Each nonterminal text becomes a field named N plus the text; Expr gives NExpr holding
      // NonTerminal("Expr").
      cmf = new CodeMemberField(typeof(GALDALIA.Core.Grammars.Symbols.NonTerminal), "N" + n.Value);
      cmf.Attributes = MemberAttributes.Static|MemberAttributes.Public;
      cmf.InitExpression = new CodeObjectCreateExpression(typeof(GALDALIA.Core.Grammars.Symbols.NonTerminal), new CodePrimitiveExpression(n.Value));
      cs.Members.Add(cmf);
    }

    Console.Error.WriteLine("Generating source ({0}.cs)...", XmlSignature.cn);
    
    ICodeGenerator g;

    g = new CSharpCodeProvider().CreateGenerator();
    // Source is written to standard output, not to the file named in the message above, so the
    // caller redirects it; every progress line went to standard error so that this stream holds
    // source only.
    g.GenerateCodeFromCompileUnit(cu, Console.Out, new CodeGeneratorOptions());

  }

  }
}
